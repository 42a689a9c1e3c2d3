namespace Twins.General
{
    /// <summary>
    /// Represents an interface for a class that holds a filename builder with
    /// ability to resolve output filename.
    /// </summary>
    public interface IShortFilenameBuilder
    {
        /// <summary>
        /// Gets the title of the filename.
        /// </summary>
        /// <value>The title.</value>
        string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the extension of the filename.
        /// </summary>
        /// <value>The extension.</value>
        string Extension
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the short name: title + extension.
        /// </summary>
        /// <value>The short name.</value>
        string ShortName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>The path.</value>
        string Path { get;}

        /// <summary>
        /// Gets the full name: path + name.
        /// </summary>
        /// <value>The full name.</value>
        string FullName { get;}

        /// <summary>
        /// Listed here so implementers provide their own string form of the name.
        /// </summary>
        string ToString();
    }
}
