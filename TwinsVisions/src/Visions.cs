/*
 * Declares two enumerations: four application panels, and three view modes in the Workspace
 * namespace.
 */
using Twins.Visions;
using System.Windows.Forms;

namespace Twins.Visions
{
    public enum ApplicationPanels 
    { 
        Showroom, Editor, Sharing, SiteBuilder
    }
}

namespace Workspace
{
    enum ViewMode
    {
        Default,
        Alternate,
        Extended
    }
}
