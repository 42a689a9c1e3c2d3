using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Design;
using System.Drawing.Design;

namespace Twins.GUI
{
}
