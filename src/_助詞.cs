/*
 * The value of each constant is the same as its name, so code that uses one reads as the particle
 * itself.
 */
namespace Produire
{
	/// <summary>
	/// ドット記法、又は読み上げで扱われる、助詞の文字列を定義しています。
	/// </summary>
	public static class _助詞
	{
		public const string を = "を";
		public const string から = "から";
		public const string まで = "まで";
	}
}
