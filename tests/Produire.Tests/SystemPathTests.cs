/*
 * Checks how FileUtils resolves special folders and how it decides whether a path lies under the
 * Windows folder, which is taken from the windir environment variable.
 */
using System;
using System.IO;
using brirevo;
using Xunit;

namespace Produire.Tests
{
	public class SystemPathTests
	{
		[Fact]
		public void SystemPathsAreRecognised()
		{
			string windows = Path.Combine(Path.GetPathRoot(Path.GetTempPath()), "produire-windows");
			Environment.SetEnvironmentVariable("windir", windows);
			Assert.Equal(windows, FileUtils.GetSpecialPath(FileUtils.SpecialPaths.Windows));
			Environment.SetEnvironmentVariable("windir", "elsewhere");
			// Changing windir after the first call does not change the result, so the Windows path
			// is read once and kept.
			Assert.Equal(windows, FileUtils.GetSpecialPath(FileUtils.SpecialPaths.Windows));
			Assert.Equal(Path.GetTempPath(), FileUtils.GetSpecialPath(FileUtils.SpecialPaths.Temp));
			Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FileUtils.GetSpecialPath(FileUtils.SpecialPaths.Documents));
			// An enum value outside the known set gives null.
			Assert.Null(FileUtils.GetSpecialPath((FileUtils.SpecialPaths)99));

			Assert.True(FileUtils.IsSystemPath(Path.Combine(windows, "system32", "a.dll")));
			// A wildcard name under the folder still counts as a system path, and a path
			// containing a null character gives false rather than throwing.
			Assert.True(FileUtils.IsSystemPath(Path.Combine(windows, "*.dll")));
			Assert.False(FileUtils.IsSystemPath(Path.Combine(Path.GetTempPath(), "a.txt")));
			Assert.False(FileUtils.IsSystemPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "a.txt")));
			Assert.False(FileUtils.IsSystemPath("a\0b"));
		}
	}
}
