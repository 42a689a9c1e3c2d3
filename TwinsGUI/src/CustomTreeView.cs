using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Twins.GUI
{
}
