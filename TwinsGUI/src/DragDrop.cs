using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using Twins;

namespace Twins.GUI
{
}
