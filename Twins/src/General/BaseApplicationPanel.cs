using System.Windows.Forms;

namespace Twins.General
{
    /// <summary>
    /// Base of the panels an application host shows.
    /// </summary>
    public class BaseApplicationPanel : UserControl
    {
    }
}
