using System.Collections.Generic;
using System.IO;

namespace Twins.General
{
	/// <summary>
	/// File system helpers.
	/// </summary>
	public static class Files
	{
		/// <summary>
		/// Lists the full paths of the files under the path that match any of the patterns, each once.
		/// </summary>
		public static List<string> ListFilesRaw(string path, string[] patterns, SearchOption searchOption)
		{
			var found = new List<string>();
			var seen = new HashSet<string>();
			foreach (string pattern in patterns)
				foreach (string file in Directory.GetFiles(path, pattern, searchOption))
					if (seen.Add(file))
						found.Add(file);
			return found;
		}
	}
}
