/*
 * Static helpers that split paths into folder, base name and extension, read and write whole text
 * files, guess a file's encoding from its bytes, build relative paths, list files or folders with
 * ';'-separated wildcard patterns (one level or recursively), and classify paths against cached
 * special folders. The path splitters share GetLastDirectorySeparatorIndex, so the primary and the
 * alternate separator count alike. Reading flows from OpenText through DetectEncoding, when no
 * encoding is given, to GetEncodingString. Each public lister splits the folder from the pattern
 * and hands both to a private worker that appends to one shared List, using IsMatchFileName only
 * when several patterns are given. GetSpecialPath fills a static cache, and IsSystemPath builds
 * its two lazy lists from that cache.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace brirevo
{
	/// <summary>
	/// ファイルやパスを扱うユーティリティ
	/// </summary>
	public class FileUtils
	{
		/// <summary>
		/// C# runs this once, before any static member is first used, so every encoding lookup
		/// below already sees the registered code pages.
		/// </summary>
		static FileUtils()
		{
			// Shift_JIS, EUC-JP and ISO-2022-JP are available on .NET only through this provider.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		}

		/// <summary>
		/// 実行ファイルのパスを取得
		/// </summary>
		/// <returns>実行ファイルのパス</returns>
		/// <remarks>
		/// アプリケーションの実行ファイルのフルパスを取得する。
		/// </remarks>
		public static string GetExecutablePath()
		{
			// ***********************************************************
			// アプリケーションのパスを返す

			string[] arg = Environment.GetCommandLineArgs();

			// GetCommandLineArgs puts the program name first; an empty array yields an empty
			// string instead of throwing.
			if (arg.Length != 0)
			{
				return arg[0];
			}
			return "";
		}

		/// <summary>
		/// パスの終端にYenが無ければ、末尾に付け足す
		/// </summary>
		/// <param name="path">ディレクトリを示すパス</param>
		/// <returns>操作した文字列</returns>
		/// <remarks>
		/// Yenが末尾に存在せず、pathの後ろに足すものが無い場合、
		/// pathのStringオブジェクトをそのまま返す。
		/// </remarks>
		public static string YenSuffix(string path)
		{
			// Either separator counts as a terminator, so "C:/data/" comes back unchanged while
			// "C:\data" becomes "C:\data\" on Windows; an empty string becomes a lone separator.
			if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
				!path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
			{
				path = path + Path.DirectorySeparatorChar;
			}
			return path;
		}

		/// <summary>
		/// ディレクトリ部分のみを返す
		/// </summary>
		/// <param name="path">ディレクトリを示すパス</param>
		/// <returns></returns>
		/// <remarks>
		/// 渡されたパス情報からディレクトリ部分のみを抜き出す。
		/// </remarks>
		public static string OnlyDirectory(string path)
		{
			int directoryIdx = GetLastDirectorySeparatorIndex(path);
			if (directoryIdx == -1) return "";

			// The separator is kept, so "a/b/c.txt" gives "a/b/", and a bare "c.txt" gives an
			// empty string.
			return path.Substring(0, directoryIdx + 1);
		}

		/// <summary>
		/// 拡張子無しファイル名を返します。
		/// </summary>
		/// <param name="path">ファイル名を含むパス</param>
		/// <returns></returns>
		/// <remarks>
		/// 渡されたパス情報から、拡張子抜きのファイル名を抜き出す。
		/// </remarks>
		public static string OnlyLabel(string path)
		{
			int directoryIdx = GetLastDirectorySeparatorIndex(path);
			// A '.' before the last separator belongs to a folder, not to the file name.
			int extensionIdx = path.LastIndexOf(".");

			// Example: for "dir/file.txt" the separator is at 3 and the dot at 8, so Substring(4,
			// 4) gives "file"; for "dir/a.b/c" the dot at 5 lies before the separator at 7, so the
			// next branch returns "c".
			if (directoryIdx != -1 && extensionIdx > directoryIdx)
				return path.Substring(directoryIdx + 1, extensionIdx - directoryIdx - 1);
			if (directoryIdx != -1)
				return path.Substring(directoryIdx + 1);
			// With no separator the last dot splits the name: "x.tar.gz" gives "x.tar", and
			// ".profile" gives an empty string because its dot is at 0.
			if (extensionIdx != -1)
				return path.Substring(0, extensionIdx);
			return path;
		}

		/// <summary>
		/// ディレクトリセパレータの最後のインデックスを取得します。
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private static int GetLastDirectorySeparatorIndex(string path)
		{
			// Takes the larger of the two LastIndexOf results, so whichever separator appears last
			// wins; -1 means neither occurs.
			int a = path.LastIndexOf(Path.DirectorySeparatorChar);
			int b = path.LastIndexOf(Path.AltDirectorySeparatorChar);
			if (a < b) a = b;
			return a;
		}

		/// <summary>
		/// ファイル名から拡張子のみを抜き出して返す
		/// </summary>
		/// <param name="path">ファイル名を含むパス</param>
		/// <returns></returns>
		/// <remarks>
		/// 渡されたパス情報から、拡張子のみ返す。
		/// 拡張子が無い場合は空文字を返す。
		/// </remarks>
		public static string OnlyExtension(string path)
		{
			int idx = path.LastIndexOf(".");
			// The dot counts only if it lies after the last separator: "x.tar.gz" gives "gz",
			// while "a.b/c" gives an empty string because the dot at 1 precedes the separator at
			// 3; with no dot, -1 never exceeds the separator index, which is at least -1.
			if (idx > GetLastDirectorySeparatorIndex(path)) return path.Substring(idx + 1);
			return "";
		}

		/// <summary>
		/// ファイル名のみを返す
		/// </summary>
		/// <param name="path">ファイル名を含むパス</param>
		/// <returns></returns>
		/// <remarks>
		/// 渡されたパス情報から、ファイル名のみ返す。
		/// </remarks>
		public static string OnlyFileName(string path)
		{
			int directoryIdx = GetLastDirectorySeparatorIndex(path);
			if (directoryIdx == -1) return path;
			// A trailing separator yields an empty string; with no separator at all, the input is
			// returned whole.
			return path.Substring(directoryIdx + 1);
		}

		/// <summary>
		/// テキスト ファイルを開いて、内容を文字列として返します。
		/// </summary>
		/// <param name="fullPath">ファイルへのフル パス</param>
		/// <returns>ファイルの内容</returns>
		public static string OpenText(string fullPath)
		{
			// A null encoding sends the call on to the detecting overload.
			return OpenText(fullPath, null);
		}

		/// <summary>
		/// テキスト ファイルを開いて、内容を文字列として返します。
		/// </summary>
		/// <param name="fullPath">ファイルへのフル パス</param>
		/// <param name="textEncoding">ファイルに用いられているエンコード</param>
		/// <returns>ファイルの内容</returns>
		public static string OpenText(string fullPath, Encoding textEncoding)
		{
			// The out overload detects the encoding; the detected value is discarded here.
			if (textEncoding == null)
				return OpenText(fullPath, out textEncoding);

			using (FileStream fileSrc =
									new FileStream(fullPath, FileMode.Open, FileAccess.Read))
			{
				// The buffer is sized from the stream length, so the whole file is decoded at
				// once.
				byte[] datas = new byte[fileSrc.Length];
				fileSrc.Read(datas, 0, datas.Length);
				fileSrc.Close();
				return GetEncodingString(textEncoding, datas);
			}
		}

		public static string OpenText(string fullPath, out Encoding textEncoding)
		{
			using (FileStream fileSrc =
									new FileStream(fullPath, FileMode.Open, FileAccess.Read))
			{
				byte[] datas = new byte[fileSrc.Length];
				fileSrc.Read(datas, 0, datas.Length);
				// DetectEncoding returns null when it finds a 0x7F or 0xFF byte outside a leading
				// byte order mark; Encoding.Default then serves both for decoding and as the
				// reported encoding.
				textEncoding = DetectEncoding(datas);
				if (textEncoding == null) textEncoding = Encoding.Default;
				fileSrc.Close();
				return GetEncodingString(textEncoding, datas);
			}
		}

		public static string GetEncodingString(Encoding textEncoding, byte[] data)
		{
			string result;
			// The three bytes EF BB BF are cut only when the encoding's code page is 65001, so
			// they never reach the string as a leading character; a file holding just those three
			// bytes decodes to an empty string, and under any other encoding the bytes are decoded
			// as they are.
			if (textEncoding.CodePage == 65001 && data.Length > 2 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
			{
				result = textEncoding.GetString(data, 3, data.Length - 3);
			}
			else
			{
				result = textEncoding.GetString(data);
			}
			return result;
		}

		/// <summary>
		/// 既定のエンコードで、ファイルへテキストを書き込み、
		/// それからファイルを閉じます。
		/// </summary>
		/// <param name="text">ファイルへ書き込むデータ</param>
		/// <param name="fullPath">ファイルへのフル パス</param>
		public static void SaveText(string text, string fullPath)
		{
			// Overwrites the file, since isAppend is false, using Encoding.Default.
			SaveText(text, fullPath, Encoding.Default, false);
		}

		/// <summary>
		/// 指定されたエンコードを指定して、ファイルへテキストを書き込み、
		/// それからファイルを閉じます。
		/// </summary>
		/// <param name="text">ファイルへ書き込むデータ</param>
		/// <param name="fullPath">ファイルへのフル パス</param>
		/// <param name="textEncodeName">ファイルに用いるエンコードの名前</param>
		/// <param name="isAppend">末尾に付け加える場合は true</param>
		public static void SaveText(string text, string fullPath, string textEncodeName,
			bool isAppend)
		{
			// A null name leaves encoding null, so Encoding.Default is used; an unknown name makes
			// GetEncoding throw rather than fall back.
			Encoding encoding = null;
			if (textEncodeName != null)
				encoding = GetEncoding(textEncodeName);
			if (encoding == null)
				encoding = Encoding.Default;
			SaveText(text, fullPath, encoding, isAppend);
		}

		/// <summary>
		/// 指定されたエンコードを指定して、ファイルへテキストを書き込み、
		/// それからファイルを閉じます。
		/// </summary>
		/// <param name="text">ファイルへ書き込むデータ</param>
		/// <param name="fullPath">ファイルへのフル パス</param>
		/// <param name="textEncoding">ファイルに用いるエンコード</param>
		/// <param name="isAppend">末尾に付け加える場合は true</param>
		public static void SaveText(string text, string fullPath, Encoding textEncoding,
			bool isAppend)
		{
			if (textEncoding == null)
				textEncoding = Encoding.Default;

			FileStream fs;
			// FileMode.Create truncates an existing file; FileMode.Append creates a missing file
			// and writes after the current end.
			if (!isAppend)
				fs = System.IO.File.Open(fullPath, FileMode.Create, FileAccess.Write);
			else
				fs = System.IO.File.Open(fullPath, FileMode.Append, FileAccess.Write);

			// Disposing the writer also closes fs, which it wraps; the writer emits the encoding's
			// preamble only at stream position zero, so appending to a non-empty file adds no
			// second byte order mark.
			using (StreamWriter sw = new StreamWriter(fs, textEncoding))
			{
				sw.Write(text);
				sw.Close();
				fs.Close();
			}
		}

		/// <summary>
		/// 指定したファイルのサイズを返します。
		/// </summary>
		/// <param name="filename">調べるファイルのパス</param>
		/// <returns></returns>
		public static long Size(string filename)
		{
			// The file is opened only to read its length; a missing file throws
			// FileNotFoundException.
			FileStream fileSrc = new FileStream(filename, FileMode.Open, FileAccess.Read);
			long fileSrcSize = fileSrc.Length;
			fileSrc.Close();
			return fileSrcSize;
		}

		/// <summary>
		/// ストリームの内容を byte[] に変換して返します。
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		public static byte[] ToBytes(System.IO.Stream stream)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			byte[] buffer = new byte[1024];
			int i;
			// Reads from the stream's current position until Read returns 0, copying at most 1024
			// bytes per call; the input stream is left open and positioned at its end.
			while ((i = stream.Read(buffer, 0, buffer.Length)) > 0)
			{
				ms.Write(buffer, 0, i);
			}
			return ms.ToArray();
		}

		/// <summary>
		/// 使われているエンコードを調べます。
		/// </summary>
		/// <param name="bytes"></param>
		/// <returns></returns>
		public static System.Text.Encoding DetectEncoding(byte[] bytes)
		{
			// Checks run in a fixed order: byte order marks, then rejection of any 0x7F or 0xFF
			// byte, then escape sequences, and only then three scoring passes whose strictly
			// largest total wins; an empty array skips every loop and returns Encoding.Default.
			int len = bytes.Length;
			int bin = 0;
			int sjis = 0;
			int euc = 0;
			int utf8 = 0;
			// A leading EF BB BF returns a UTF-8 encoding that writes a BOM, and FF FE returns
			// Encoding.Unicode; these tests must come before the scan below, which would otherwise
			// reject the 0xFF of FF FE.
			if (bytes.Length > 2 && bytes[0] == 0xef && bytes[1] == 0xbb && bytes[2] == 0xbf)
				return new System.Text.UTF8Encoding(true);
			if (bytes.Length > 1 && bytes[0] == 0xff && bytes[1] == 0xfe)
				return System.Text.Encoding.Unicode;
			// Any 0x7F or 0xFF anywhere ends detection with null, before the escape and scoring
			// passes run.
			for (int idx = 0; idx < len; ++idx)
			{
				if (bytes[idx] == 0x7f || bytes[idx] == 0xff)
					++bin;
			}
			if (bin > 0)
			{
				// 不明
				return null;
			}
			// Scans for ESC (0x1B): an ESC followed by a byte of 0x80 or more returns ASCII, an
			// ESC whose following bytes match one of the listed sequences returns code page 50220,
			// and an ESC matching none lets the scan go on; each len - k > idx guard keeps
			// bytes[idx + k] inside the array.
			for (int idx = 0; idx < len - 1; ++idx)
			{
				byte current = bytes[idx];
				byte nxt = bytes[idx + 1];
				if (current == 0x1B)
				{
					if (nxt >= 0x80)
						return System.Text.Encoding.ASCII;
					if (len - 2 > idx &&
						nxt == 0x24 && bytes[idx + 2] == 0x40)
					{
						return System.Text.Encoding.GetEncoding(50220);
					}

					if (len - 2 > idx &&
						nxt == 0x24 && bytes[idx + 2] == 0x42)
					{
						return System.Text.Encoding.GetEncoding(50220);
					}

					if (len - 5 > idx &&
						nxt == 0x26 && bytes[idx + 2] == 0x40 && bytes[idx + 3] == 0x1B
						&& bytes[idx + 4] == 0x24 && bytes[idx + 5] == 0x42)
					{
						return System.Text.Encoding.GetEncoding(50220);
					}

					if (len - 3 > idx &&
						nxt == 0x24 && bytes[idx + 2] == 0x28 && bytes[idx + 3] == 0x44)
					{
						return System.Text.Encoding.GetEncoding(50220);
					}

					if (len - 2 > idx &&
						nxt == 0x28 && (bytes[idx + 2] == 0x42 || bytes[idx + 2] == 0x4a))
					{
						return System.Text.Encoding.GetEncoding(50220);
					}
					if (len - 2 > idx &&
						nxt == 0x28 && bytes[idx + 2] == 0x49)
					{
						return System.Text.Encoding.GetEncoding(50220);
					}
				}
			}
			for (int idx = 0; idx < len - 1; ++idx)
			{
				byte current = bytes[idx];
				byte nxt = bytes[idx + 1];
				// Adds two points for each lead byte in 0x81–0x9F or 0xE0–0xFC followed by a trail
				// byte in 0x40–0x7E or 0x80–0xFC, then steps past the pair so a trail byte never
				// starts another pair.
				if (((current >= 0x81 && current <= 0x9F) || (current >= 0xE0 && current <= 0xFC)) &&
					((nxt >= 0x40 && nxt <= 0x7E) || (nxt >= 0x80 && nxt <= 0xFC)))
				{
					sjis += 2;
					++idx;
				}
			}
			for (int idx = 0; idx < len - 1; ++idx)
			{
				byte current = bytes[idx];
				byte nxt = bytes[idx + 1];
				// Pairs with both bytes in 0xA1–0xFE, or 0x8E followed by 0xA1–0xDF, score 2; 0x8E
				// followed by two bytes in 0xA1–0xFE scores 3. Because the pair test runs first,
				// the three-byte branch only sees 0x8E with a second byte in 0xE0–0xFE.
				if ((current >= 0xA1 && current <= 0xfe && nxt >= 0xA1 && nxt <= 0xfe) ||
					(current == 0x8E && nxt >= 0xA1 && nxt <= 0xdf))
				{
					euc += 2;
					++idx;
				}
				else if (len - 2 > idx &&
					current == 0x8E && nxt >= 0xA1 && nxt <= 0xfe &&
					bytes[idx + 2] >= 0xA1 && bytes[idx + 2] <= 0xfe)
				{
					euc += 3;
					idx += 2;
				}
			}
			for (int idx = 0; idx < len - 1; ++idx)
			{
				byte current = bytes[idx];
				byte nxt = bytes[idx + 1];

				// Scores 2 for a 0xC0–0xDF lead with one 0x80–0xBF continuation byte, and 3 for a
				// 0xE0–0xEF lead with two, skipping the bytes it consumed.
				if ((current >= 0xc0 && current <= 0xdf) &&
					(nxt >= 0x80 && nxt <= 0xbf))
				{
					utf8 += 2;
					++idx;
				}
				else if (len - 2 > idx &&
					current >= 0xe0 && current <= 0xef && nxt >= 0x80 && nxt <= 0xbf &&
					bytes[idx + 2] >= 0x80 && bytes[idx + 2] <= 0xbf)
				{
					utf8 += 3;
					idx += 2;
				}
			}
			// Only a strict winner is returned, so ties fall through to Encoding.Default. Example:
			// E3 81 82 scores sjis 2 (E3 81 taken as a pair), euc 0 and utf8 3, so a strict UTF-8
			// decoder is returned; C3 A9 scores euc 2 and utf8 2, a tie; pure ASCII leaves every
			// score at 0.
			if (euc > sjis && euc > utf8)
			{
				return System.Text.Encoding.GetEncoding(51932);
			}
			if (sjis > euc && sjis > utf8)
			{
				return System.Text.Encoding.GetEncoding(932);
			}
			if (utf8 > euc && utf8 > sjis)
			{
				// The second argument makes this decoder throw on invalid bytes instead of
				// substituting them.
				return new System.Text.UTF8Encoding(false, true);
			}
			return Encoding.Default;
		}

		public static System.Text.Encoding GetEncoding(string encodeName)
		{
			System.Text.Encoding textEncoding;
			// A null name gives Shift_JIS with replacement fallbacks rather than an error.
			if (encodeName == null)
				return GetCodePage932();
			// Names are compared lower-cased, so "UTF-8" and "utf-8" reach the same case.
			switch (encodeName.ToLower())
			{
				// Plain utf8 neither writes a byte order mark nor throws on invalid bytes; utf8n
				// adds throwing, and utf8bom adds the mark.
				case "utf8":
				case "utf-8":
					textEncoding = new UTF8Encoding(false);
					break;
				case "ascii":
					textEncoding = System.Text.Encoding.ASCII;
					break;
				case "utf8n":
				case "utf-8n":
					textEncoding = new UTF8Encoding(false, true);
					break;
				case "utf8bom":
				case "utf-8bom":
					textEncoding = new UTF8Encoding(true);
					break;
				case "utf7":
				case "utf-7":
					textEncoding = System.Text.Encoding.UTF7;
					break;
				case "unicode":
					textEncoding = System.Text.Encoding.Unicode;
					break;
				case "shift_jis":
				case "shiftjis":
				case "シフトjis":
					textEncoding = GetCodePage932();
					break;
				// EUC-JP and iso-2022-jp resolve through the code-pages provider registered in the
				// static constructor.
				case "euc":
				case "eucjp":
				case "euc-jp":
					textEncoding = System.Text.Encoding.GetEncoding("EUC-JP");
					break;
				case "jis":
					textEncoding = System.Text.Encoding.GetEncoding("iso-2022-jp");
					break;
				default:
					// Any other name goes to Encoding.GetEncoding; a failure there is rethrown as
					// a plain Exception whose message ends with the name, and the original
					// exception is not kept.
					try
					{
						textEncoding = System.Text.Encoding.GetEncoding(encodeName);
					}
					catch
					{
						throw new Exception("対応していないエンコードです。\n" + encodeName);
					}

					break;
			}
			return textEncoding;

		}

		/// <summary>
		/// Replacement fallbacks turn unmappable characters and undecodable bytes into replacement
		/// characters instead of throwing.
		/// </summary>
		private static Encoding GetCodePage932()
		{
			// Shift JIS
			return System.Text.Encoding.GetEncoding("Shift_JIS",
			System.Text.EncoderFallback.ReplacementFallback,
				System.Text.DecoderFallback.ReplacementFallback);
		}

		public static string FindSame(string path, string fileName)
		{
			// Returns exactly what GetAbsolutePath gives for the same arguments.
			return GetAbsolutePath(path, fileName);
		}

		#region -- GetAbsolutePath
		/// <summary>
		/// 絶対パスから相対パスを取得
		/// </summary>
		/// <param name="basePath">起点パス</param>
		/// <param name="fileName">ファイルのパス</param>
		/// <returns>相対パス</returns>
		public static string GetAbsolutePath(string basePath, string fileName)
		{
			// A null or empty fileName comes back unchanged before basePath is touched.
			if (string.IsNullOrEmpty(fileName))
				return fileName;

			// Example: "C:/a/b//" becomes "c:\a\b\": '/' turns into '\', trailing separators
			// collapse to exactly one, and that last separator can then serve as a match point.
			basePath = basePath.Replace('/', '\\').ToLower().TrimEnd('\\') + '\\';
			string originalFileName = fileName;
			fileName = fileName.Replace('/', '\\').ToLower();

			string res = "";
			int i;

			// Scan from the shorter length downward for the longest shared prefix that ends just
			// before a separator in both paths. Both strings were lower-cased and had '/' changed to
			// '\' for the comparison, but res is cut from the original fileName so its case is
			// kept.
			for (i = (fileName.Length < basePath.Length ? fileName.Length : basePath.Length); i != 0; i--)
			{
				// A match needs '\' at index i in both strings and identical text before it; the
				// loop stops before i reaches 0, so paths whose only shared prefix is empty fall
				// to the else branch.
				if (i < fileName.Length && fileName[i] == '\\' && i < basePath.Length && basePath[i] == '\\' &&
					basePath.Substring(0, i) == fileName.Substring(0, i))
				{
					// i moves past the shared separator, so res holds the rest of fileName after
					// it.
					i++;
					res = originalFileName.Substring(i);
					break;
				}
			}

			if (i != 0)
			{
				int path, file;
				path = file = 0;
				// Example: basePath "C:\a\b" and fileName "C:\a\c\d.txt": the match is at i = 4, i
				// becomes 5 and res = "c\d.txt"; basePath "c:\a\b\" holds one '\' from index 5 on,
				// so path = 1 and one "..\" is prepended, giving "..\c\d.txt".
				int j = i;
				for (; j < basePath.Length; j++)
				{
					if (@"\".IndexOf(basePath[j]) != -1)
						path++;
				}
				for (; j < i; j++)
				{
					if (@"\".IndexOf(fileName[j]) != -1)
						file++;
				}

				// Each separator left in basePath past the shared prefix is one folder to climb,
				// so path - file copies of "..\" go in front of res.
				if (path > file)
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					for (j = 0; j < path - file; j++) sb.Append(@"..\");
					res = sb.Append(res).ToString();
				}
			}
			else
			{
				// 完全に異なるドライブなどは差分取れない
				res = originalFileName;
			}

			// Keeps the result from ever beginning with '\'.
			if (res.StartsWith(@"\")) res = res.Substring(1);
			return res;
		}
		#endregion

		#region -- GetFileList / GetFileListAll
		/// <summary>
		/// ファイルリストを返します。
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string[] GetFileList(string path, FileFolderListResult style)
		{
			// An empty path yields an empty array without touching the disk.
			if (path.Length == 0) return new string[] { };

			string current;
			string[] pattern;
			// Only the last segment is checked for wildcards. Example: "C:\src\*.cs;*.txt" gives
			// folder "C:\src\" and patterns "*.cs" and "*.txt"; "C:\src" has none, so the whole
			// path is the folder and "*.*" is used.
			if (CheckWildPath(System.IO.Path.GetFileName(path)) == true)
			{
				current = OnlyDirectory(path);
				string ptn = System.IO.Path.GetFileName(path);
				if (ptn.Length == 0) pattern = new string[] { "*.*" };
				else pattern = ptn.Split(';');
			}
			else
			{
				// Appends the primary separator so the worker receives a folder path.
				current = path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
				pattern = new string[] { "*.*" };
			}

			List<string> ret = new List<string>();
			// prefix null means the top-level names carry no prefix.
			GetFileList(ret, current, pattern, style, null);

			return ret.ToArray();
		}

		/// <summary>
		/// Returns true at the first '*' or '?'; an empty string gives false.
		/// </summary>
		private static bool CheckWildPath(string path)
		{
			// Wild使ってる？
			for (int i = 0; i < path.Length; i++)
			{
				if ("*?".IndexOf(path[i]) != -1) return true;
			}
			return false;
		}

		private static bool GetFileList(List<string> list, string folder, string[] patterns, FileFolderListResult style, string prefix)
		{
			if (prefix == null) prefix = string.Empty;
			// An empty folder, which OnlyDirectory returns for a bare pattern such as "*.txt",
			// means the current directory.
			if (folder.Length == 0) folder = YenSuffix(System.IO.Directory.GetCurrentDirectory());
			// NameOnly and RelativePath yield names with the prefix. FullPath adds the full path.
			bool relative = style != FileFolderListResult.FullPath;

			DirectoryInfo dir = new DirectoryInfo(folder);
			FileInfo[] files;
			// With one pattern, the file system's own pattern matching filters; with several,
			// every file is listed and IsMatchFileName accepts a file if any pattern matches.
			if (patterns.Length == 1)
				files = dir.GetFiles(patterns[0]);
			else
				files = dir.GetFiles();

			for (int i = 0; i < files.Length; i++)
			{
				FileInfo aFile = files[i];
				bool MatchFileName = false;
				if (patterns.Length > 1)
				{
					for (int j = 0; j < patterns.Length; j++)
					{
						if (IsMatchFileName(aFile.Name, patterns[j]))
						{
							MatchFileName = true;
							break;
						}
					}
				}
				else MatchFileName = true;

				if (MatchFileName)
				{
					if (relative)
						list.Add(prefix + aFile.Name);
					else
						list.Add(prefix + aFile.FullName);
				}
			}
			return false;
		}

		/// <summary>
		/// ファイル名がパターンにマッチするかどうか判定する
		/// </summary>
		/// <param name="filename">マッチさせるファイル名</param>
		/// <param name="pattern">マッチしているかどうかチェックするパターン</param>
		/// <returns>マッチしていたらtrue,していなかったらfalse</returns>
		/// <remarks>
		/// bash, tcsh等でのファイル名展開時に展開対象となるファイル名のパターン、
		/// たとえば"*", "*.cpp", "a?c.txt"などにファイル名がマッチするか
		/// どうかを判定します。大文字小文字は区別しません。
		/// 
		/// アルゴリズムは、フォワードチェイン、バックトラックを用いたナイーブ
		/// なものです。ダイナミックプログラミングを使ったアルゴリズムに
		/// 比べて、簡単だけれども、パターンとファイル名が特殊なものだと
		/// 無意味に遅くなります。だけど実用上は問題にならないかも。
		/// </remarks>
		private static bool IsMatchFileName(string filename, string pattern)
		{
			int filenameLength = filename.Length;
			int patternLength = pattern.Length;

			// Search states are (charIndex, patternIndex) pairs; each is marked in traverseMark
			// before it is pushed, so at most (filenameLength + 1) × (patternLength + 1) pushes
			// occur and these arrays cannot overflow.
			int[] stackCharIndex = new int[(filenameLength + 1) * ((patternLength + 1))];
			int[] stackPatternIndex = new int[stackCharIndex.Length];
			int stackPointer = -1;
			bool[,] traverseMark = new bool[filenameLength + 1, patternLength + 1];

			// Lower-casing both sides makes the match case-insensitive.
			filename = filename.ToLower();
			pattern = pattern.ToLower();

			int charIndex = 0;
			int patternIndex = 0;

			// 先頭をANCHOR扱いして始める。
			for (; charIndex < filenameLength && patternIndex < patternLength; charIndex++, patternIndex++)
			{
				if (pattern[patternIndex] == '*')
					break;
				if (filename[charIndex] != pattern[patternIndex] && pattern[patternIndex] != '?')
					break;
			}

			// A state is kept only if the literal prefix consumed the whole pattern or stopped at
			// a '*'; a mismatch before the first '*' leaves the stack empty and the result false.
			// Every pushed state sits at a '*' or at the pattern end.
			if (patternIndex == patternLength || pattern[patternIndex] == '*')
			{
				traverseMark[charIndex, patternIndex] = true;
				stackCharIndex[++stackPointer] = charIndex;
				stackPatternIndex[stackPointer] = patternIndex;
			}

			bool ret = false;
			// Pops states depth-first until one has reached the end of both strings.
			while (stackPointer >= 0 && !ret)
			{
				charIndex = stackCharIndex[stackPointer];
				patternIndex = stackPatternIndex[stackPointer--];

				if (charIndex == filenameLength && patternIndex == patternLength)
				{
					// 全部終端までたどり着いたわけだから一致
					ret = true;
				}
				else
				{
					// 'filename'で見ると、文字を飛ばして先を検査して行く。
					// 'charIndex'から始めると、filenameの方は0文字まで
					// 飛ばすことしか無い。
					for (int i = charIndex; i <= filenameLength; i++)
					{
						// 'filename'のマッチしていない最初の文字の次から
						// マッチさせる。
						int nextFilenameIndex = i;
						// i is how many filename characters the '*' at patternIndex absorbs, from
						// none up to all; the pattern resumes just after that '*'.
						int nextPatternIndex = patternIndex + 1;
						// A trailing '*' absorbs the rest of the filename, so the end state of
						// both strings follows directly.
						if (nextPatternIndex == patternLength)
						{
							// 'pattern'の終端まで来てしまった
							// -> これ以上先は検査してもしようが無い
							nextFilenameIndex = filenameLength;
						}
						else
						{
							// Forward-check
							for (; nextFilenameIndex < filenameLength && nextPatternIndex < patternLength;
								nextFilenameIndex++, nextPatternIndex++)
							{
								if (pattern[nextPatternIndex] == '*')
									break;
								if (filename[nextFilenameIndex] != pattern[nextPatternIndex] && pattern[nextPatternIndex] != '?')
									break;
							}
						}
						// A successor is kept only when both strings end together or the literal
						// run stops at another '*'. Example: "abc" against "a*c" starts from state
						// (1,1); skipping 0 fails on 'b' versus 'c', skipping 1 reaches (3,3),
						// which is later popped as a full match.
						if (nextPatternIndex == patternLength && nextFilenameIndex == filenameLength ||
							nextPatternIndex < patternLength && pattern[nextPatternIndex] == '*')
						{
							if (!traverseMark[nextFilenameIndex, nextPatternIndex])
							{
								traverseMark[nextFilenameIndex, nextPatternIndex] = true;
								stackCharIndex[++stackPointer] = nextFilenameIndex;
								stackPatternIndex[stackPointer] = nextPatternIndex;
							}
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// 指定したパスとその子フォルダから全てのファイルのパスを取得して返します。
		/// </summary>
		/// <param name="path"></param>
		/// <param name="style"></param>
		/// <returns></returns>
		public static string[] GetFileListAll(string path, FileFolderListResult style)
		{
			// Splits folder and patterns as GetFileList does, then also walks every subfolder.
			if (path.Length == 0) return new string[] { };

			string current;
			string[] pattern;
			if (CheckWildPath(System.IO.Path.GetFileName(path)) == true)
			{
				current = OnlyDirectory(path);
				string ptn = OnlyFileName(path);
				if (ptn.Length == 0) pattern = new string[] { "*.*" };
				else pattern = ptn.Split(';');
			}
			else
			{
				current = path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
				pattern = new string[] { "*.*" };
			}

			List<string> ret = new List<string>();
			GetFileListAll(ret, current, pattern, style, null);

			return ret.ToArray();
		}

		private static void GetFileListAll(List<string> list, string folder, string[] patterns, FileFolderListResult style, string prefix)
		{
			// This folder's files are listed outside the try, so a failure here reaches the
			// caller, which at nested depths is the parent's try.
			GetFileList(list, folder, patterns, style, prefix);
			try
			{
				// The public GetDirectoryList sees an existing folder, so it returns every
				// immediate subfolder: bare names for RelativePath and NameOnly, and full paths
				// ending in a separator for FullPath.
				string[] dirList = GetDirectoryList(folder, style);
				// RelativePath recursion extends the prefix folder by folder. NameOnly recurses on the
				// folder name under this folder, FullPath on the full path that GetDirectoryList returned.
				if (style == FileFolderListResult.RelativePath)
				{
					foreach (string it in dirList)
					{
						GetFileListAll(list, folder + it + Path.DirectorySeparatorChar, patterns, style, prefix + it + Path.DirectorySeparatorChar);
					}
				}
				else
				{
					foreach (string it in dirList)
					{
						GetFileListAll(list, style == FileFolderListResult.NameOnly ? folder + it + Path.DirectorySeparatorChar : it, patterns, style, prefix);
					}
				}
			}
			catch
			{
				// 無視
			}
		}
		#endregion

		#region -- GetDirectoryList / GetDirectoryListAll
		public static string[] GetDirectoryList(string path, FileFolderListResult style)
		{
			if (path.Length == 0) return new string[] { };

			string current;
			string[] pattern;

			// A path that is not an existing folder is split, with no wildcard check: its last
			// segment becomes the ';'-separated pattern list, e.g. "C:\work\src*" gives folder
			// "C:\work\" and pattern "src*".
			if (Directory.Exists(path) == false)
			{
				current = OnlyDirectory(path);
				string ptn = Path.GetFileName(path);
				// An empty last segment, as for a missing folder path ending in a separator, means
				// every subfolder.
				if (ptn.Length == 0) pattern = new string[] { "*.*" };
				else pattern = ptn.Split(';');
			}
			else
			{
				current = path;
				pattern = new string[] { "*.*" };
			}

			List<string> ret = new List<string>();
			GetDirectoryList(ret, current, pattern, style, null);

			return ret.ToArray();
		}
		private static void GetDirectoryList(List<string> list, string folder, string[] patterns, FileFolderListResult style, string prefix)
		{
			if (prefix == null) prefix = string.Empty;
			bool relative = style != FileFolderListResult.FullPath;

			DirectoryInfo dir = new DirectoryInfo(folder);
			DirectoryInfo[] dirs;
			// Uses the same split as the file lister: the file system filters a single pattern,
			// and IsMatchFileName filters several.
			if (patterns.Length == 1)
				dirs = dir.GetDirectories(patterns[0]);
			else
				dirs = dir.GetDirectories();

			for (int i = 0; i < dirs.Length; i++)
			{
				DirectoryInfo aDir = dirs[i];
				bool MatchFileName = false;
				if (patterns.Length > 1)
				{
					for (int j = 0; j < patterns.Length; j++)
					{
						if (IsMatchFileName(aDir.Name, patterns[j]))
						{
							MatchFileName = true;
							break;
						}
					}
				}
				else MatchFileName = true;

				if (MatchFileName)
				{
					// FullPath entries ignore prefix and end with a separator, so callers can
					// append names to them directly.
					if (relative)
						list.Add(prefix + aDir.Name);
					else
						list.Add(aDir.FullName + Path.DirectorySeparatorChar);
				}
			}
		}

		public static string[] GetDirectoryListAll(string path, FileFolderListResult style)
		{
			if (path.Length == 0) return new string[] { };

			string current;
			string pattern;

			if (Directory.Exists(path) == false)
			{
				current = OnlyDirectory(path);
				pattern = Path.GetFileName(path);
				if (pattern.Length == 0) pattern = "*.*";
			}
			else
			{
				// An existing folder gets a trailing separator from YenSuffix so that child names
				// can be appended; the pattern stays one string and is split at each level.
				current = YenSuffix(path);
				pattern = "*.*";
			}

			List<string> ret = new List<string>();
			GetDirectoryListAll(ret, current, pattern, style, null);

			return ret.ToArray();
		}
		private static void GetDirectoryListAll(List<string> list, string folder, string pattern, FileFolderListResult style, string prefix)
		{
			if (prefix == null) prefix = string.Empty;
			string[] tmpList = GetDirectoryList(folder, style);
			// Only the folders that match the pattern are added; the walk below goes through every subfolder.
			GetDirectoryList(list, folder, pattern.Split(';'), style, prefix);

			if (style == FileFolderListResult.RelativePath)
			{
				foreach (string it in tmpList)
				{
					// RelativePath grows the prefix by one folder per level, so c under b under a
					// is listed as "a\b\c" on Windows.
					GetDirectoryListAll(list, folder + it + Path.DirectorySeparatorChar, pattern, style, prefix + it + Path.DirectorySeparatorChar);
				}
			}
			else
			{
				foreach (string it in tmpList)
				{
					// NameOnly and FullPath pass a null prefix, so NameOnly entries are bare
					// folder names at every depth.
					GetDirectoryListAll(list, style == FileFolderListResult.NameOnly ? folder + it + Path.DirectorySeparatorChar : it, pattern, style, null);
				}
			}
		}
		#endregion

		/// <summary>
		/// 最初に見つけた区切りスペースのインデックスを返す
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static int IndexOfSpace(string path)
		{
			//半角スペースの位置取得
			bool quoted = false;
			// Example: for "a b" c written with the quotes, the space at 2 lies inside the quotes,
			// so 5 is returned; -1 means no unquoted space, and an unmatched quote hides every
			// later space.
			int left_space = -1;
			for (int i = 0; i < path.Length && left_space == -1; i++)
			{
				char c = path[i];
				//スペース見つけたら、状態確認して終了
				if (c == ' ')
				{
					if (quoted == false)
						left_space = i;
				}
				else if (c == '"')
				{
					quoted = !quoted;
				}
			}
			return left_space;
		}
		/// <summary>
		/// Windows固有のパスを返す。
		/// </summary>
		/// <param name="type"></param>
		/// <returns>
		/// 指定した種類のパス。対応していない種類の場合は null。
		/// </returns>
		/// <remarks>
		/// 以下の情報を返す。
		/// Windows
		/// Windows\System32
		/// Program Files
		/// Start Menu
		/// User Startup
		/// User Programs Menu
		/// User Desktop
		/// User Documents
		/// User Pictures
		/// User Music
		/// User AppData
		/// Common AppData
		/// Temp
		/// </remarks>
		public static string GetSpecialPath(SpecialPaths type)
		{
			string ret;
			// Each result is cached per type in pathTable for the life of the process, so later
			// changes to environment variables or folders are not seen.
			if (!pathTable.TryGetValue(type, out ret))
			{
				switch (type)
				{
					case SpecialPaths.Windows:
						// %windir% is expanded from the environment; GetFolderPath results can be
						// empty strings where a folder does not exist on the platform.
						ret = Environment.ExpandEnvironmentVariables("%windir%");
						break;
					case SpecialPaths.WindowsSystem:
						ret = Environment.SystemDirectory;
						break;
					case SpecialPaths.ProgramFiles:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
						break;
					case SpecialPaths.StartMenu:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
						break;
					case SpecialPaths.UserStartup:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
						break;
					case SpecialPaths.UserProgramsMenu:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
						break;
					case SpecialPaths.Desktop:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
						break;
					case SpecialPaths.Documents:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
						break;
					case SpecialPaths.Pictures:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
						break;
					case SpecialPaths.Musics:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
						break;
					case SpecialPaths.ApplicationData:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
						break;
					case SpecialPaths.CommonApplicationData:
						ret = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
						break;
					case SpecialPaths.Temp:
						ret = Path.GetTempPath();
						break;
					// Reached only by values outside the declared members; that null is not
					// cached.
					default:
						return null;
				}
				pathTable[type] = ret;
			}
			return ret;
		}

		public enum SpecialPaths
		{
			Windows,//C:\Windows
			WindowsSystem,//C:\Windows\System32
			Desktop,//デスクトップ
			Documents,//ドキュメント
			Pictures,//ピクチャ
			Musics,//ミュージック
			Temp,//作業用フォルダ
			UserStartup,// C:\Users\"user"\AppData\Roaming\Microsoft\Windows\Start Menu\Programs\Startup
			StartMenu,//スタートメニューのフォルダ
			UserProgramsMenu,// C:\Users\"user"\AppData\Roaming\Microsoft\Windows\Start Menu\Programs
			ProgramFiles, //Program Files
			ApplicationData,	// C:\Users\"user"\AppData\Roamingのパスを取得します。
			CommonApplicationData,	// C:\ProgramData のパスを取得します。
		}
		/// <summary>
		/// Filled lazily by GetSpecialPath and written nowhere else in this class; a static
		/// dictionary shared by all callers.
		/// </summary>
		static Dictionary<SpecialPaths, string> pathTable = new Dictionary<SpecialPaths, string>();

		// アクセスに注意する必要があるパスのリスト
		static string[] WarningList;

		// アクセスが危険なパスのリスト
		static string[] DangerousList;
		/// <summary>
		/// 指定したパスが、Windowsのシステムだったり
		/// ホームのサブディレクトリだつたりするかどうか。
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool IsSystemPath(string path)
		{
			// ***********************************************************
			// 初期化
			if (DangerousList == null)
			{
				// Both lists are built once, on the first call, from the executable's folder and
				// GetSpecialPath values; entries can be empty strings, which the checks below
				// skip.
				string hostDir = System.IO.Path.GetDirectoryName(GetExecutablePath());

				// デンジャーなディレクトリたち
				DangerousList = new string[]{
					hostDir,
					GetSpecialPath(SpecialPaths.Desktop),
					GetSpecialPath(SpecialPaths.Documents),
					GetSpecialPath(SpecialPaths.Musics),
					GetSpecialPath(SpecialPaths.Pictures),
					GetSpecialPath(SpecialPaths.Temp),
					GetSpecialPath(SpecialPaths.ApplicationData),
					GetSpecialPath(SpecialPaths.CommonApplicationData)
				};
			}
			if (WarningList == null)
			{
				WarningList = new string[]{
					GetSpecialPath(SpecialPaths.Windows),
					GetSpecialPath(SpecialPaths.WindowsSystem),
					GetSpecialPath(SpecialPaths.ProgramFiles),
					GetSpecialPath(SpecialPaths.StartMenu),
					GetSpecialPath(SpecialPaths.UserStartup),
					GetSpecialPath(SpecialPaths.UserProgramsMenu)
				};
			}
			// ***********************************************************

			if (IsValidPath(path) == false) return false;
			string winSystem = GetSpecialPath(SpecialPaths.WindowsSystem);

			// 最後の要素がワイルドカードだったら、ディレクトリだけ抜く
			if (CheckWildPath(System.IO.Path.GetFileName(path)))
			{
				// A bare pattern such as "*.txt" has no folder part, so the current directory is
				// checked instead.
				path = OnlyDirectory(path);
				if (path.Length == 0)
					path = Environment.CurrentDirectory;
			}
			// Only a path that was empty and had no wildcard arrives here empty, and it counts as
			// a system path.
			if (string.IsNullOrEmpty(path))
				return true;
			// GetFullPath resolves relative parts against the current directory before the prefix
			// tests.
			path = System.IO.Path.GetFullPath(path);

			// Order decides the result: a path under any DangerousList entry returns false even
			// when a WarningList entry also covers it, as for the executable's own folder beneath
			// Program Files. Matching is a case-insensitive string prefix test, so an entry also
			// covers any path that begins with the same characters.
			for (int i = 0; i < DangerousList.Length; i++)
			{
				if (!string.IsNullOrEmpty(DangerousList[i]) &&
					path.StartsWith(DangerousList[i], StringComparison.CurrentCultureIgnoreCase))
					return false;
			}

			// Substring(0, 3) keeps the drive root of the system folder, e.g. "C:\" from
			// "C:\Windows\System32", so any file directly in that root returns true.
			if (!string.IsNullOrEmpty(winSystem) && string.Compare(OnlyDirectory(path), winSystem.Substring(0, 3), true) == 0)
				return true;

			for (int i = 0; i < WarningList.Length; i++)
			{
				if (!string.IsNullOrEmpty(WarningList[i]) &&
					path.StartsWith(WarningList[i], StringComparison.CurrentCultureIgnoreCase))
					return true;
			}

			// 他のファイル
			return false;
		}
		internal static bool IsValidPath(string path)
		{
			// Any character from GetInvalidPathChars makes the path invalid; an empty path is
			// valid.
			string invalids = new string(System.IO.Path.GetInvalidPathChars());
			for (int i = 0; i < path.Length; i++)
			{
				if (invalids.IndexOf(path[i]) != -1)
					return false;
			}
			return true;
		}
	}
}
