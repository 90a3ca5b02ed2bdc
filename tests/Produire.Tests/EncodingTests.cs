/*
 * Round-trips Japanese text through FileUtils in several encodings inside a temporary folder made
 * for each test, which Dispose deletes with all its contents. It also pins the rules for detecting
 * encodings and looking them up by name.
 */
using System;
using System.IO;
using System.Text;
using brirevo;
using Xunit;

namespace Produire.Tests
{
	public class EncodingTests : IDisposable
	{
		const string Text = "日本語のテキストです。";
		readonly string folder = Directory.CreateTempSubdirectory().FullName;

		public void Dispose()
		{
			Directory.Delete(this.folder, true);
		}

		[Fact]
		public void TextIsSavedAndReadBackInJapaneseEncodings()
		{
			string[] names = { "shift_jis", "euc-jp", "jis", "utf-8" };
			// Parallel to names: the code page OpenText is expected to report after detecting each
			// saved file.
			int[] detected = { 932, 51932, 50220, 65001 };
			for (int i = 0; i < names.Length; i++)
			{
				string path = Path.Combine(this.folder, names[i] + ".txt");
				FileUtils.SaveText(Text, path, names[i], false);
				Encoding found;
				Assert.Equal(Text, FileUtils.OpenText(path, out found));
				Assert.Equal(detected[i], found.CodePage);
				Assert.Equal(Text, FileUtils.OpenText(path, FileUtils.GetEncoding(names[i])));
			}
		}

		[Fact]
		public void EncodingRulesHold()
		{
			string path = Path.Combine(this.folder, "bom.txt");
			FileUtils.SaveText("前", path, "utf8bom", false);
			// The second save appends without a BOM to a file that was started with one, and
			// reading it gives both parts as one string.
			FileUtils.SaveText("後", path, new UTF8Encoding(false), true);
			Assert.Equal("前後", FileUtils.OpenText(path));
			// ToBytes on a stream over the file must return as many bytes as Size reports.
			Assert.Equal(FileUtils.Size(path), FileUtils.ToBytes(new MemoryStream(File.ReadAllBytes(path))).Length);

			Assert.Null(FileUtils.DetectEncoding(new byte[] { 0x41, 0x7F, 0x42 }));
			Assert.Null(FileUtils.DetectEncoding(new byte[] { 0x41, 0xFF }));
			Assert.Equal(Encoding.Unicode, FileUtils.DetectEncoding(Encoding.Unicode.GetPreamble()));
			// A null name gives code page 932, and "UNICODE" in capitals gives 1200. An unknown
			// name throws a plain Exception whose message contains that name.
			Assert.Equal(932, FileUtils.GetEncoding(null).CodePage);
			Assert.Equal(1200, FileUtils.GetEncoding("UNICODE").CodePage);
			Assert.Equal(1252, FileUtils.GetEncoding("windows-1252").CodePage);
			Exception unknown = Assert.Throws<Exception>(() => FileUtils.GetEncoding("no-such-encoding"));
			Assert.Contains("no-such-encoding", unknown.Message);
		}
	}
}
