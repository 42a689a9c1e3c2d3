using System.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Twins.GUI
{
}
