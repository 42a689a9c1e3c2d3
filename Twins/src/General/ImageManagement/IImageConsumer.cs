namespace Twins.General.ImageManagement
{
    /// <summary>
    /// Represents a consumer over an image object, inferring the image can be released.
    /// </summary>
    public interface IImageConsumer
    {
        /// <summary>
        /// Gets the friendly name.
        /// </summary>
        /// <value>The friendly name.</value>
        string FriendlyName
        {
            // Name used to identify this consumer to the user.
            get;
        }

        /// <summary>
        /// Tries the release image.
        /// </summary>
        /// <param name="forced">if set to <c>true</c> there will be no warning message in the method is unable to release the image.</param>
        bool TryReleaseImage(bool forced);
    }
}
