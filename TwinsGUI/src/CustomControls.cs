using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using Twins;

namespace Twins.GUI
{
}
