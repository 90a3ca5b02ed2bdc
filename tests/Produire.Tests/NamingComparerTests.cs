/*
 * Pins how NamingComparer matches Japanese names. Full-width and half-width forms, and upper and
 * lower case, compare equal, while hiragana and katakana do not. Verbs match across conjugated
 * endings, and romaji converts both to and from kana.
 */
using System.Collections.Generic;
using Produire;
using Xunit;

namespace Produire.Tests
{
	public class NamingComparerTests
	{
		[Fact]
		public void DictionaryKeysMatchAcrossWidthAndCase()
		{
			Dictionary<string, int> table = new Dictionary<string, int>(NamingComparer.Default);
			// A half-width katakana key with a full-width digit and letter is found again under
			// its full-width, ASCII, upper-case form.
			table["ｶﾅ１ａ"] = 1;
			Assert.Equal(1, table["カナ1A"]);
			Assert.True(NamingComparer.Default.Equals('ｂ', 'B'));
			Assert.Equal(NamingComparer.Default.GetHashCode('ｱ'), NamingComparer.Default.GetHashCode('ア'));
			Assert.False(NamingComparer.Default.Equals("かな", "カナ"));
			Assert.False(NamingComparer.Default.Equals("ab", "abc"));
			Assert.True(NamingComparer.Default.VerbEquals("読む", "読んで"));
		}

		[Fact]
		public void VerbEqualsFollowsItsRules()
		{
			NamingComparer comparer = NamingComparer.Default;
			// Conjugated forms match a kanji stem. An all-kana verb matches only itself, a
			// negative form does not match its plain verb, and empty or null input does not match.
			Assert.True(comparer.VerbEquals("開く", "開け"));
			Assert.True(comparer.VerbEquals("書き込む", "書き込んで"));
			Assert.False(comparer.VerbEquals("開く", "閉じる"));
			Assert.False(comparer.VerbEquals("ひらく", "ひらけ"));
			Assert.True(comparer.VerbEquals("ひらく", "ひらく"));
			Assert.False(comparer.VerbEquals("読む", "読まない"));
			Assert.True(comparer.VerbEquals("読まない", "読まない"));
			Assert.False(comparer.VerbEquals("読む", ""));
			Assert.False(comparer.VerbEquals((string)null, "読む"));
		}

		[Fact]
		public void RomajiAndKanaConvertBothWays()
		{
			Assert.Equal("きょうと", NamingComparer.FromRoman("kyouto"));
			Assert.Equal(3, NamingComparer.MatchRoma("kyou", "きょう"));
			Assert.Equal(-1, NamingComparer.MatchRoma("xx", "きょう"));
			string word = "しんかんせん";
			string roman = "";
			int length;
			// GetRoman returns one syllable and the count of kana it used, so the loop advances by
			// that length: しんかんせん becomes SINKANSEN.
			for (int i = 0; i < word.Length; i += length)
			{
				roman += NamingComparer.GetRoman(word, i, out length);
			}
			Assert.Equal("SINKANSEN", roman);
		}

		[Fact]
		public void RomajiRulesHold()
		{
			int length;
			// A small kana joins the one before it, so きょ is two characters giving KYO. A
			// character that is not kana gives an empty string and length 0, and FromRoman gives
			// an empty string for q.
			Assert.Equal("KYO", NamingComparer.GetRoman("きょう", 0, out length));
			Assert.Equal(2, length);
			Assert.Equal("U", NamingComparer.GetRoman("きょう", 2, out length));
			Assert.Equal(1, length);
			Assert.Equal("", NamingComparer.GetRoman("漢", 0, out length));
			Assert.Equal(0, length);
			Assert.Equal("", NamingComparer.FromRoman("q"));
		}
	}
}
