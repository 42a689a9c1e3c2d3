using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Twins;

namespace Twins.GUI
{
}
