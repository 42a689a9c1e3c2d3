using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Xml.Serialization;

namespace Twins.GUI
{
}
