using System;
using System.IO;

namespace AR.Common.FileSystem
{
    /// <summary>
    /// Methods encapsulating common operations on URI.
    /// </summary>
    public static class DirectoryUtils
    {
        /// <summary>
        /// Returns directory path from the given fully qualified URI.
        /// </summary>
        /// <param name="uri">The input <see cref="string"/>.</param>
        /// <remarks>The input can be a file system path or a URI representing a file system path.</remarks>
        /// <returns>Returns the path from the input <paramref name="uri"/>.</returns>
        /// <seealso cref="System.IO.Path"/>
        public static string GetPathFromUri(string uri)
        {
            var uriObject = new Uri(uri);
            // SafeUnescaped decodes escapes, except those for characters that would change the
            // path's meaning. A relative or invalid input throws UriFormatException from the
            // constructor.
            return uriObject.GetComponents(UriComponents.Path, UriFormat.SafeUnescaped);
        }
    }
}
