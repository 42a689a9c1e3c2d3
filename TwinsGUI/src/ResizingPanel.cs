using System.Windows.Forms;
using Twins;

namespace Twins.GUI
{
}
