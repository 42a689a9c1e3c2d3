using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Design;
using Twins;

namespace Twins.GUI
{
}
