using System;

namespace Twins.General
{
    /// <summary>
    /// Carries the panel that became active.
    /// </summary>
    public class ApplicationPanelEventArgs : EventArgs
    {
        public ApplicationPanelEventArgs(BaseApplicationPanel panel)
        {
            Panel = panel;
        }

        public BaseApplicationPanel Panel { get; private set; }
    }
}
