/*
 * A text component with two procedures, and a console host that picks one of them from a verb, a
 * particle and a value given on the command line. Main looks through the component's public
 * methods for a 手順 whose names match the verb under NamingComparer's verb rules. It then needs a
 * single parameter whose particle contains the given one, and invokes that method on a new
 * instance with the value. It returns 0 on success and 1 otherwise.
 */
using System;
using System.Reflection;
using System.Text;
using brirevo;
using Produire;

namespace Example
{
	/// <summary>
	/// テキストファイルとフォルダを扱う部品です。
	/// </summary>
	[種類("テキスト")]
	public class テキスト : IProduireClass
	{
		[手順("読む", "読み込む")]
		public string 読む([を] string path)
		{
			Encoding encoding;
			string text = FileUtils.OpenText(path, out encoding);
			// Prefixes the text with the web name of the encoding that OpenText detected.
			return encoding.WebName + ": " + text;
		}

		[手順("入る")]
		public string 入る([へ] string folder)
		{
			return string.Join(", ", FileUtils.GetFileList(folder, FileFolderListResult.NameOnly));
		}
	}

	/// <summary>
	/// 動詞・助詞・値を受け取り、一致する手順を呼び出すホストです。
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			// With fewer than three arguments no method is searched, and the usage message is
			// printed.
			if (args.Length >= 3)
			{
				foreach (MethodInfo method in typeof(テキスト).GetMethods())
				{
					手順Attribute procedure = method.GetCustomAttribute<手順Attribute>();
					if (procedure == null || !Program.Matches(procedure.Names, args[0]))
						continue;
					ParameterInfo[] parameters = method.GetParameters();
					if (parameters.Length == 1 && parameters[0].GetCustomAttribute<助詞Attribute>().Particle.Contains(args[1]))
					{
						Console.WriteLine(method.Invoke(new テキスト(), new object[] { args[2] }));
						return 0;
					}
				}
			}
			Console.WriteLine("動詞 助詞 値 を指定してください。例: 読んで を notes.txt、入って へ .");
			return 1;
		}

		static bool Matches(IPName names, string verb)
		{
			for (int i = 0; i < names.Length; i++)
			{
				if (NamingComparer.Default.VerbEquals(names[i], verb))
					return true;
			}
			return false;
		}
	}
}
