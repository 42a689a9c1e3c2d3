namespace Twins.Thumbnails
{
    /// <summary>
    /// Specifies the vertical alignment type of an element.
    /// </summary>
    public enum VerticalAlignmentTypes
    {
        /// <summary>
        /// Vertical placement of an element within its area.
        /// </summary>
        Top,
        Center,
        Bottom
    }
}
