/*
 * Declares what a host exposes to its panels: the active panel with a change event, and a basket
 * of image files that can be counted, listed, filled, trimmed, cleared and rearranged.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace Twins.General
{
    /// <summary>
    /// Provides general interface between the client and the server.
    /// </summary>
    public interface IApplicationHost
    {
        event EventHandler<ApplicationPanelEventArgs> ActivePanelChanged;
        event EventHandler BasketChanged;
        string CurrentBasketFile { get; }
        int BasketImagesCount { get; }
        int BasketSelectionCount { get; }
        string[] GetFilenamesFromBasket();
        string[] GetSelectedFilenamesFromBasket();
        void UpdateBasketFile(string filename);
        /// <summary>
        /// Returns a bool, so an implementation can report whether the path went in.
        /// </summary>
        bool AddImageToBasket(string path);
        void RemoveCurrentImageFromBasket();
        void RemoveSelectionFromBasket();
        void RepositionBasketImages();
        void ClearBasket();
        void UpdateExtraDetails(string caption, string content);
        void UpdateExtraDetails(string imagePath);
        void LaunchPreferencesPanel();
        BaseApplicationPanel ActivePanel { get; }
    }
}
