namespace Twins.Thumbnails
{
    /// <summary>
    /// Declares the type of fit to apply to the thumbnail data.
    /// </summary>
    public enum ThumbnailFitTypes
    {
        /// <summary>
        /// How an image is fitted into the thumbnail box; the manager uses ProportionalFit.
        /// </summary>
        StretchToFit,
        FitWithoutStretch,
        ProportionalFit,
        NoResize,
    }
}
