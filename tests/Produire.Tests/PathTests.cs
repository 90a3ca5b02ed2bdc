/*
 * Checks the FileUtils helpers that split a path into folder, label, extension and file name, and
 * those that build relative paths between Windows-style paths.
 */
using System;
using System.IO;
using brirevo;
using Xunit;

namespace Produire.Tests
{
	public class PathTests
	{
		[Fact]
		public void PathsAreTakenApart()
		{
			string path = Path.Combine("dir", "sub", "file.txt");
			string sep = Path.DirectorySeparatorChar.ToString();
			Assert.Equal("dir" + sep + "sub" + sep, FileUtils.OnlyDirectory(path));
			Assert.Equal("file", FileUtils.OnlyLabel(path));
			Assert.Equal("txt", FileUtils.OnlyExtension(path));
			Assert.Equal("file.txt", FileUtils.OnlyFileName(path));
			Assert.Equal("dir" + sep, FileUtils.YenSuffix("dir"));
			Assert.Equal(3, FileUtils.IndexOfSpace("run \"a b\""));
			Assert.Equal(Environment.GetCommandLineArgs()[0], FileUtils.GetExecutablePath());
			foreach (string basePath in new string[] { @"c:\a\b\", @"c:\a\b", "/tmp/a/b/", "/tmp/a/b" })
			{
				// Whether or not the base ends in a separator, the file one level up comes back as
				// ..\x.txt, with a backslash on every platform.
				Assert.Equal(@"..\x.txt", FileUtils.FindSame(basePath, basePath.Substring(0, basePath.IndexOf('b')) + "x.txt"));
			}
			// Matching goes by whole folder names, so c:\ab\ and c:\a\ share only the drive.
			Assert.Equal(@"..\a\x.txt", FileUtils.GetAbsolutePath(@"c:\ab\", @"c:\a\x.txt"));
		}

		[Fact]
		public void PathRulesHoldAtTheEdges()
		{
			Assert.Equal("", FileUtils.OnlyDirectory("file.txt"));
			Assert.Equal("file", FileUtils.OnlyLabel("file.txt"));
			Assert.Equal("file", FileUtils.OnlyLabel(Path.Combine("dir.d", "file")));
			Assert.Equal("", FileUtils.OnlyExtension(Path.Combine("dir.d", "file")));
			Assert.Equal("dir/", FileUtils.YenSuffix("dir/"));
			// IndexOfSpace skips spaces inside double quotes, so a string whose only space is
			// quoted gives -1.
			Assert.Equal(-1, FileUtils.IndexOfSpace("\"a b\""));
			// Folder names compare case-insensitively. A target on another drive is returned
			// unchanged, and an empty target gives an empty string.
			Assert.Equal(@"..\..\x\y.txt", FileUtils.GetAbsolutePath(@"C:\A\B\C\", @"c:\a\x\y.txt"));
			Assert.Equal(@"B\y.txt", FileUtils.GetAbsolutePath(@"c:\a", @"c:\a\B\y.txt"));
			Assert.Equal(@"d:\y.txt", FileUtils.GetAbsolutePath(@"c:\a", @"d:\y.txt"));
			Assert.Equal("", FileUtils.GetAbsolutePath(@"c:\a", ""));
		}
	}
}
