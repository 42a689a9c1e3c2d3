using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing.Design;

namespace Twins.GUI
{
}
