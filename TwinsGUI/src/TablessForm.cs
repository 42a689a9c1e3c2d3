using System.Windows.Forms;

namespace Twins.GUI
{
}
