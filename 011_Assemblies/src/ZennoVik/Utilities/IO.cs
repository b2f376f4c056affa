/*
 * Static helpers for joining paths, hashing file contents and removing directories; the three
 * nested classes share no state and can be called in any order.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZennoVik.Utilities
{
	public class IO
	{
		public static class Path
		{
			public static string CombineAll(params string[] paths)
			{
				var combinedPath = string.Empty;
				foreach (var path in paths)
				{
					// Combine drops everything before a rooted segment, so CombineAll("a", "/b")
					// gives "/b"; with no arguments the result is an empty string.
					combinedPath = System.IO.Path.Combine(combinedPath, path);
				}
				return combinedPath;
			}
		}

		public static class File
		{
			public static string ComputeHash(string path)
			{
				var md5 = MD5.Create();
				var hash = md5.ComputeHash(System.IO.File.ReadAllBytes(path));
				var sb = new StringBuilder();
				foreach (var s in hash)
				{
					sb.Append($"{s:x2}");
				}
				return sb.ToString();
			}
		}

		public static class Directory
		{
			public static void DeleteRecursive(string path)
			{
				if (!System.IO.Directory.Exists(path))
				{
					return;
				}
				var dirInfo = new DirectoryInfo(path);
				foreach (var fileInfo in dirInfo.GetFiles())
				{
					fileInfo.Delete();
				}
				foreach (var subDirInfo in dirInfo.GetDirectories())
				{
					DeleteRecursive(subDirInfo.FullName);
				}
				// This runs last because Delete without the recursive flag needs the directory
				// already emptied by the two loops above.
				dirInfo.Delete();
			}
		}
	}
}
