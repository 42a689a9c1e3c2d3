/*
 * Declares shared enumerations for the Twins.GUI namespace: control states, dialog results, tree
 * view actions, node loading, selection, skins, texture wrapping and measurement units. It also
 * declares one interface for an object that holds a GraphicImagesList.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Xml.Schema;
using System.Xml.Serialization;
using Twins.Invocation;

namespace Twins.GUI
{
    public enum ControlStates
    {
        Active = 0,
        Disabled = 1,
        Focused = 2,
        Hover = 3,
        Normal = 4,
        Pushed = 5,
    }

    /// <summary>
    /// Most results come in pairs, a single choice followed by its All variant numbered one higher,
    /// such as Retry 7 and RetryAll 8.
    /// </summary>
    public enum DialogResultType
    {
        None = 0,
        OK = 1,
        OKAll = 2,
        Cancel = 3,
        CancelAll = 4,
        Abort = 5,
        AbortAll = 6,
        Retry = 7,
        RetryAll = 8,
        Ignore = 9,
        IgnoreAll = 10,
        Yes = 11,
        YesToAll = 12,
        No = 13,
        NoToAll = 14,
    }

    /// <summary>
    /// True is 0, so default(ExpandedBoolean) and any unset field of this type read as True rather
    /// than Default.
    /// </summary>
    public enum ExpandedBoolean
    {
        True = 0,
        False = 1,
        Default = 2,
    }

    public enum GraphicTreeViewAction
    {
        Unknown = 0,
        Collapse = 1,
        Expand = 2,
        Select = 3,
        Deselect = 4,
        NodeContextMenuStripShow = 5,
        GeneralContextMenuStripShow = 6,
    }

    /// <summary>
    /// Implementers receive a call for each added or removed image, with a reposition flag, and one
    /// call for clearing, and they expose their current selection and four border bitmaps.
    /// </summary>
    public interface IGraphicImagesListHolder
    {
        void OnAdd(GraphicImage image, bool reposition);
        void OnRemove(GraphicImage image, bool reposition);
        void OnClear();

        GraphicImagesList CurrentSelection { get; }
        Bitmap BorderMaskImage { get; }
        Bitmap BorderImage { get; }
        Bitmap SelectedBorderImage { get; }
        Bitmap HoverBorderImage { get; }
    }

    public enum MessageSteps
    {
        Previous = 0,
        Next = 1,
    }

    /// <summary>
    /// Numeric comparisons rank StartedLoadingChildren (3) above ClosestChildrenLoaded (2), and
    /// Full (4) above every other state.
    /// </summary>
    public enum NodeLoadingState
    {
        Unloaded = 0,
        MetaOnly = 1,
        ClosestChildrenLoaded = 2,
        StartedLoadingChildren = 3,
        Full = 4,
    }

    public enum SelectionTypes
    {
        Single = 0,
        Range = 1,
        Multiple = 2,
        MultipleRange = 3,
        None = 4,
    }

    public enum SkinType
    {
        Default = 0,
        Inherit = 1,
        Custom = 2,
    }

    public enum TextureWrapMode
    {
        Tile = 0,
        Stretch = 1,
        None = 2,
    }

    /// <summary>
    /// unknwon is 0, so an unset Units value reads as unknwon.
    /// </summary>
    public enum Units
    {
        unknwon = 0,
        inches = 1,
        cm = 2,
        mm = 3,
        points = 4,
        picas = 5,
    }
}
