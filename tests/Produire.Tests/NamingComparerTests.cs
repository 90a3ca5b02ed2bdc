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
	}
}
