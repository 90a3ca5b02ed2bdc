/*
 * Before each test, builds a small tree in a temporary folder: two files at the top, one in sub
 * and one in sub/deep. It then checks what FileUtils lists for files and folders in each result
 * style, flat and recursive, with and without wildcard patterns. Results are sorted wherever the
 * test does not fix the listing order.
 */
using System;
using System.IO;
using System.Linq;
using brirevo;
using Xunit;

namespace Produire.Tests
{
	public class ListingTests : IDisposable
	{
		readonly string root = Directory.CreateTempSubdirectory().FullName;
		/// <summary>
		/// The platform separator, so the expected relative paths match on any operating system.
		/// </summary>
		readonly string sep = Path.DirectorySeparatorChar.ToString();

		public ListingTests()
		{
			Directory.CreateDirectory(Path.Combine(this.root, "sub", "deep"));
			foreach (string file in new string[] { "a.txt", "b.md", Path.Combine("sub", "c.txt"), Path.Combine("sub", "deep", "d.txt") })
			{
				File.WriteAllText(Path.Combine(this.root, file), file);
			}
		}

		public void Dispose()
		{
			Directory.Delete(this.root, true);
		}

		/// <summary>
		/// Listing order comes from the file system, so comparisons go through an ordinal sort.
		/// </summary>
		string[] Sorted(string[] list)
		{
			return list.OrderBy(s => s, StringComparer.Ordinal).ToArray();
		}

		/// <summary>
		/// Builds the expected full paths under the temporary root.
		/// </summary>
		string[] Under(params string[] paths)
		{
			return paths.Select(p => Path.Combine(this.root, p)).ToArray();
		}

		[Fact]
		public void FilesAreListedThroughTheSubfolders()
		{
			Assert.Equal(new string[] { "a.txt", "b.md", "sub" + this.sep + "c.txt", "sub" + this.sep + "deep" + this.sep + "d.txt" },
				this.Sorted(FileUtils.GetFileListAll(this.root, FileFolderListResult.RelativePath)));
		}

		[Fact]
		public void EachStyleListsFilesAndFolders()
		{
			string deep = "sub" + this.sep + "deep";
			// Each check runs twice, with and without a trailing separator, to show the root is
			// handled the same either way.
			foreach (string root in new string[] { this.root, this.root + this.sep })
			{
				Assert.Equal(new string[] { "a.txt", "b.md" }, this.Sorted(FileUtils.GetFileList(root, FileFolderListResult.NameOnly)));
				Assert.Equal(new string[] { "a.txt", "b.md" }, this.Sorted(FileUtils.GetFileList(root, FileFolderListResult.RelativePath)));
				Assert.Equal(this.Under("a.txt", "b.md"), this.Sorted(FileUtils.GetFileList(root, FileFolderListResult.FullPath)));
				Assert.Equal(new string[] { "a.txt", "b.md", "c.txt", "d.txt" }, this.Sorted(FileUtils.GetFileListAll(root, FileFolderListResult.NameOnly)));
				Assert.Equal(this.Under("a.txt", "b.md", Path.Combine("sub", "c.txt"), Path.Combine(deep, "d.txt")), this.Sorted(FileUtils.GetFileListAll(root, FileFolderListResult.FullPath)));

				// Folder listings differ from file listings: FullPath entries end with a separator
				// while NameOnly and RelativePath entries do not, and the recursive relative form
				// of deep is sub/deep.
				Assert.Equal(new string[] { "sub" }, FileUtils.GetDirectoryList(root, FileFolderListResult.NameOnly));
				Assert.Equal(new string[] { "sub" }, FileUtils.GetDirectoryList(root, FileFolderListResult.RelativePath));
				Assert.Equal(this.Under("sub" + this.sep), FileUtils.GetDirectoryList(root, FileFolderListResult.FullPath));
				Assert.Equal(new string[] { "deep", "sub" }, this.Sorted(FileUtils.GetDirectoryListAll(root, FileFolderListResult.NameOnly)));
				Assert.Equal(this.Under("sub" + this.sep, deep + this.sep), this.Sorted(FileUtils.GetDirectoryListAll(root, FileFolderListResult.FullPath)));
				Assert.Equal(new string[] { "sub", deep }, this.Sorted(FileUtils.GetDirectoryListAll(root, FileFolderListResult.RelativePath)));
			}
		}

		[Fact]
		public void PatternsFilterTheListing()
		{
			// The last path segment is read as a list of patterns separated by ';', each matched
			// on its own, and recursive listings apply the pattern in every subfolder. A pattern
			// that matches nothing, such as x, adds no entries, and an empty path gives an empty
			// array.
			Assert.Equal(new string[] { "a.txt", "b.md" }, this.Sorted(FileUtils.GetFileList(Path.Combine(this.root, "*.txt;*.md"), FileFolderListResult.NameOnly)));
			Assert.Equal(new string[] { "a.txt", "sub" + this.sep + "c.txt", "sub" + this.sep + "deep" + this.sep + "d.txt" },
				this.Sorted(FileUtils.GetFileListAll(Path.Combine(this.root, "*.txt"), FileFolderListResult.RelativePath)));
			Assert.Equal(new string[] { "a.txt" }, FileUtils.GetFileList(Path.Combine(this.root, "a.txt*;x"), FileFolderListResult.NameOnly));
			// Folder patterns match names at any depth: d* finds only sub/deep, and a plain name
			// acts as an exact pattern.
			Assert.Equal(new string[] { "sub" + this.sep + "deep" }, FileUtils.GetDirectoryListAll(Path.Combine(this.root, "d*"), FileFolderListResult.RelativePath));
			Assert.Equal(new string[] { "deep" }, FileUtils.GetDirectoryListAll(Path.Combine(this.root, "deep"), FileFolderListResult.NameOnly));
			Assert.Empty(FileUtils.GetFileList("", FileFolderListResult.NameOnly));
		}
	}
}
