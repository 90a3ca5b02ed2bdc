/*
 * Compares Produire names loosely. Char2Int folds upper and lower case, full-width and half-width
 * letters, full-width digits and half-width katakana before characters are compared, and
 * GetHashCode folds the same way so the comparer can key dictionaries such as the particle cache
 * in PParticle. VerbEquals adds a looser rule for verbs, tolerating differing or extra hiragana
 * endings while keeping negative forms apart. MatchRoma, GetRoman and FromRoman convert between
 * romaji and hiragana through index-aligned tables, each trying two-kana entries before one-kana
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Produire
{
	/// <summary>
	/// プロデールの名前の比較を行います。
	/// </summary>
	public class NamingComparer : IEqualityComparer<string>, IEqualityComparer<char>
	{
		/// <summary>
		/// The constructor is private, so outside code shares this one instance.
		/// </summary>
		public static NamingComparer Default = new NamingComparer();
		private NamingComparer() { }

		/// <summary>
		/// Index-aligned with FULLWIDTH_KATAKANA: a half-width katakana at position i maps to the
		/// full-width character at the same position.
		/// </summary>
		const string HALFWIDTH_KATAKANA = "ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";
		const string FULLWIDTH_KATAKANA = "ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";

		const char HIRAGANA_BEGIN_a = 'ぁ';
		const char HIRAGANA_END_n = 'ん';

		const char ALPHABET_BEGIN_a = 'A';
		const char ALPHABET_END_z = 'Z';
		const char alphabet_BEGIN_a = 'a';
		const char alphabet_END_z = 'z';
		const char ALPHABET_ZEN_BEGIN_a = 'Ａ';
		const char ALPHABET_ZEN_END_z = 'Ｚ';
		const char alphabet_ZEN_BEGIN_a = 'ａ';
		const char alphabet_ZEN_END_z = 'ｚ';
		const char NUMBER_ZEN_BEGIN_0 = '０';
		const char NUMBER_ZEN_END_9 = '９';
		const char NUMBER_BEGIN_0 = '0';
		const char NUMBER_END_9 = '9';
		/// <summary>
		/// 一致する動詞かどうか判定する
		/// </summary>
		/// <param name="matchVerbStr">モデルとなる動詞</param>
		/// <param name="inputVerbStr">モデルかどうか判定する文字列</param>
		public bool VerbEquals(string matchVerbStr, string inputVerbStr)
		{
			if (matchVerbStr == null) return false;
			return this.VerbEquals(matchVerbStr.ToCharArray(), inputVerbStr);
		}
		/// <summary>
		/// 一致する動詞かどうか判定する
		/// </summary>
		/// <param name="matchVerbChars">モデルとなる動詞</param>
		/// <param name="inputVerbStr">モデルかどうか判定する文字列</param>
		public bool VerbEquals(char[] matchVerbChars, string inputVerbStr)
		{
			// An empty model or input never matches. same starts as "lengths equal". The loop can
			// only clear it, and only the tail rule below can set it again.
			int endlen = matchVerbChars.Length;
			int len = inputVerbStr.Length;
			if (endlen == 0 || len == 0)
				return false;
			bool same = endlen == len;
			int i = 0;
			// If either word begins with hiragana, the comparison is strict: the first differing
			// character fails with no folding and the tail rule is skipped, so both words must be
			// identical.
			bool startsWithHiragana =
				(HIRAGANA_BEGIN_a <= matchVerbChars[0] && matchVerbChars[0] <= HIRAGANA_END_n)
				||
				(HIRAGANA_BEGIN_a <= inputVerbStr[0] && inputVerbStr[0] <= HIRAGANA_END_n)
				;
			for (; i < endlen && i < len; i++)
			{
				char a = inputVerbStr[i];
				if (matchVerbChars[i] != a)
				{
					if (startsWithHiragana)
					{
						same = false;
						break;
					}
					// Otherwise two differing hiragana after the first character are accepted, so
					// 書く matches 書け. Every other differing pair, including the first character,
					// must agree after Char2Int folding, as 'Ｋ' and 'k' both give 'K'.
					if (i == 0 || !(HIRAGANA_BEGIN_a <= matchVerbChars[i] && matchVerbChars[i] <= HIRAGANA_END_n && HIRAGANA_BEGIN_a <= a && a <= HIRAGANA_END_n)) // ボーン
					{
						int aa = Char2Int(matchVerbChars[i]);
						int bb = Char2Int(a);
						if (aa != bb)
						{
							same = false;
							break;
						}
					}
				}
			}
			// Reached only when the loop ran to the end of the shorter word without a break and
			// the lengths differ. Each leftover character of the longer word must then be
			// hiragana. Example: model 書く, input 書きます. The loop accepts く/き and stops at index 2,
			// then ま and す are hiragana, so same becomes true.
			if (!same && !startsWithHiragana && (i >= endlen || i >= len))
			{
				same = true;
				while (true)
				{
					if (i < endlen)
					{
						if (!(HIRAGANA_BEGIN_a <= matchVerbChars[i] && matchVerbChars[i] <= HIRAGANA_END_n))
						{
							same = false;
							break;
						}
					}
					else if (i >= len)
						break;
					else
					{
						char c = inputVerbStr[i];
						if (!(HIRAGANA_BEGIN_a <= c && c <= HIRAGANA_END_n))
						{
							same = false;
							break;
						}
					}
					i++;
				}
			}
			if (same)
			{
				// Negative forms must agree: if either word ends in ない, both must. So 書く against
				// 書かない is false, although its tail is all hiragana.
				bool matchNegative =
					matchVerbChars.Length >= 2
					&& matchVerbChars[matchVerbChars.Length - 2] + "" + matchVerbChars[matchVerbChars.Length - 1] == "ない";
				bool inputNegative =
					inputVerbStr.EndsWith("ない");
				if (matchNegative || inputNegative)
					same = matchNegative && inputNegative;
			}
			return same;
		}
		/// <summary>
		/// Maps a character to its comparison key. Full-width A–Z, full-width a–z and a–z become
		/// A–Z, full-width digits become 0–9, and a character in the half-width katakana range
		/// becomes the full-width katakana at the same table index. Anything else is returned
		/// unchanged. Example: 'ｂ', 'b' and 'Ｂ' all give 'B'.
		/// </summary>
		static int Char2Int(int a)
		{
			if (ALPHABET_ZEN_BEGIN_a <= a && a <= ALPHABET_ZEN_END_z)
				a -= ALPHABET_ZEN_BEGIN_a - ALPHABET_BEGIN_a;  // A～Z
			else
			if (alphabet_ZEN_BEGIN_a <= a && a <= alphabet_ZEN_END_z)
				a -= alphabet_ZEN_BEGIN_a - ALPHABET_BEGIN_a;  // A～Z
			else
			if (alphabet_BEGIN_a <= a && a <= alphabet_END_z)
				a -= alphabet_BEGIN_a - ALPHABET_BEGIN_a;  // A～Z
			else
			if (NUMBER_ZEN_BEGIN_0 <= a && a <= NUMBER_ZEN_END_9)
				a -= NUMBER_ZEN_BEGIN_0 - NUMBER_BEGIN_0;  // 0 1 2 3 4 0 1 2 3 4
			else if (HALFWIDTH_KATAKANA[0] <= a && a <= HALFWIDTH_KATAKANA[HALFWIDTH_KATAKANA.Length - 1])
			{
				int i = HALFWIDTH_KATAKANA.IndexOf((char)a);
				a = FULLWIDTH_KATAKANA[i];
			}
			return a;
		}

		/// <summary>
		/// Lengths must match. Characters that differ are compared after Char2Int, so "abc" equals
		/// "ＡＢＣ".
		/// </summary>
		public bool Equals(string x, string y)
		{
			int xl = x.Length;
			if (xl != y.Length)
				return false;
			bool r = true;
			for (int i = 0; i < xl; i++)
			{
				if (x[i] != y[i])
				{
					int a = Char2Int(x[i]);
					int b = Char2Int(y[i]);

					if (a != b)
					{
						r = false;
						break;
					}
				}
			}
			return r;
		}
		/// <summary>
		/// Repeats Char2Int's folding inline so that strings Equals accepts as equal get the same
		/// hash; changing one without the other makes dictionary lookups with this comparer miss.
		/// Characters at even indexes feed st2 and odd ones feed st1, and the two are combined at
		/// the end.
		/// </summary>
		public int GetHashCode(string value)
		{
			int st1 = 352654597;
			int st2 = 352654597;
			bool oddIndex = false;
			for (int i = 0; i < value.Length; i++)
			{
				int code = value[i];
				if (ALPHABET_ZEN_BEGIN_a <= code && code <= ALPHABET_ZEN_END_z)
					code -= ALPHABET_ZEN_BEGIN_a - ALPHABET_BEGIN_a;  // A～Z
				else
				if (alphabet_ZEN_BEGIN_a <= code && code <= alphabet_ZEN_END_z)
					code -= alphabet_ZEN_BEGIN_a - ALPHABET_BEGIN_a;  // A～Z
				else
				if (alphabet_BEGIN_a <= code && code <= alphabet_END_z)
					code -= alphabet_BEGIN_a - ALPHABET_BEGIN_a;  // A～Z
				else
				if (NUMBER_ZEN_BEGIN_0 <= code && code <= NUMBER_ZEN_END_9)
					code -= NUMBER_ZEN_BEGIN_0 - NUMBER_BEGIN_0;  // 0 1 2 3 4 0 1 2 3 4
				else if (HALFWIDTH_KATAKANA[0] <= code && code <= HALFWIDTH_KATAKANA[HALFWIDTH_KATAKANA.Length - 1])
				{
					int index = HALFWIDTH_KATAKANA.IndexOf((char)code);
					code = FULLWIDTH_KATAKANA[index];
				}

				if (oddIndex)
					st1 = ((st1 << 5) + st1 + (st1 >> 27)) ^ code;
				else
					st2 = ((st2 << 5) + st2 + (st2 >> 27)) ^ code;
				oddIndex = !oddIndex;
			}

			return st1 + st2 * 1566083941;
		}

		public bool Equals(char x, char y)
		{
			if (x.Equals(y))
				return true;
			int aa = Char2Int(x);
			int b = Char2Int(y);
			return aa == b;
		}
		/// <summary>
		/// Hashes the folded value, consistent with Equals(char, char).
		/// </summary>
		public int GetHashCode(char obj)
		{
			return Char2Int(obj).GetHashCode();
		}
		#region ÉçÀÛÉÑ

		/// <summary>
		/// Like¥“aœ¸E´c
		/// </summary>
		public static int MatchRoma(string roma, string yomi)
		{
			int romaIndex = 0 /*roman*/, yomiIndex = 0 /*input*/;
			int twoKanaCount = TwoKana.Length;
			int oneKanaCount = OneKana.Length;
			int romaLength = roma.Length;
			roma = roma.ToUpper();
			while (romaIndex < romaLength)
			{
				bool matched = false;
				for (int i = 0; i < twoKanaCount; i++)
				{
					string match = TwoKanaRoman[i];
					string ins = TwoKana[i];
					if (romaIndex + match.Length - 1 < roma.Length && roma.Substring(romaIndex, match.Length) == match
						&& yomiIndex + ins.Length - 1 < yomi.Length && yomi.Substring(yomiIndex, ins.Length) == ins)
					{
						romaIndex += match.Length;
						yomiIndex += ins.Length;
						matched = true;
						break;
					}
				}
				//'2文字で一致しなかった場合、1文字での判定を行う
				if (!matched)
				{
					for (int i = 0; i < oneKanaCount; i++)
					{
						string match = OneKanaRoman[i];
						char ins = OneKana[i];
						// Both sides must match together, so the kana settles which spelling
						// applies. "NA" against "んあ" skips NA because な is not there, then matches
						// N as ん and A as あ.
						if (romaIndex + match.Length - 1 < roma.Length && roma.Substring(romaIndex, match.Length) == match
							&& yomiIndex < yomi.Length && yomi[yomiIndex] == ins)
						{
							romaIndex += match.Length;
							yomiIndex += 1;
							matched = true;
							break;
						}
					}
				}
				if (!matched)
					return -1;
			}

			return yomiIndex;
		}

		/// <summary>
		/// Index-aligned with OneKanaRoman, so OneKana[i] is the kana for OneKanaRoman[i]. Repeated
		/// kana allow spelling variants such as SI and SHI.
		/// </summary>
		static char[] OneKana = new char[] { 'あ', 'い', 'う', 'え', 'お', 'か', 'き', 'く', 'け', 'こ', 'さ', 'し', 'し', 'す', 'せ', 'そ', 'た', 'ち', 'ち', 'つ', 'つ', 'て', 'と', 'な', 'に', 'ぬ', 'ね', 'の', 'は', 'ひ', 'ふ', 'ふ', 'へ', 'ほ', 'ま', 'み', 'む', 'め', 'も', 'や', 'い', 'ゆ', 'よ', 'ら', 'り', 'る', 'れ', 'ろ', 'わ', 'う', 'を', 'ん', 'ヴ', 'が', 'ぎ', 'ぐ', 'げ', 'ご', 'ざ', 'じ', 'じ', 'ず', 'ぜ', 'ぞ', 'だ', 'ぢ', 'づ', 'で', 'ど', 'ば', 'び', 'ぶ', 'べ', 'ぼ', 'ぱ', 'ぴ', 'ぷ', 'ぺ', 'ぽ', 'ぁ', 'ぃ', 'ぅ', 'ぇ', 'ぉ', 'ぁ', 'ぃ', 'ぅ', 'ぇ', 'ぉ', 'っ', 'ゃ', 'ゅ', 'ょ', 'っ', 'ゃ', 'ゅ', 'ょ', 'ー' };
		/// <summary>
		/// When a kana has several spellings, GetRoman returns the earliest, so し gives SI and ち
		/// gives TI.
		/// </summary>
		static string[] OneKanaRoman = new string[] { "A", "I", "U", "E", "O", "KA", "KI", "KU", "KE", "KO", "SA", "SI", "SHI", "SU", "SE", "SO", "TA", "TI", "CHI", "TU", "TSU", "TE", "TO", "NA", "NI", "NU", "NE", "NO", "HA", "HI", "HU", "FU", "HE", "HO", "MA", "MI", "MU", "ME", "MO", "YA", "YI", "YU", "YO", "RA", "RI", "RU", "RE", "RO", "WA", "WU", "WO", "N", "VU", "GA", "GI", "GU", "GE", "GO", "ZA", "ZI", "JI", "ZU", "ZE", "ZO", "DA", "DI", "DU", "DE", "DO", "BA", "BI", "BU", "BE", "BO", "PA", "PI", "PU", "PE", "PO", "LA", "LI", "LU", "LE", "LO", "XA", "XI", "XU", "XE", "XO", "LTU", "LYA", "LYU", "LYO", "XTU", "XYA", "XYU", "XYO", "-" };
		/// <summary>
		/// Index-aligned with TwoKanaRoman.
		/// </summary>
		static string[] TwoKana = new string[] { "いぇ", "うぃ", "うぇ", "きゃ", "きぃ", "きゅ", "きぇ", "きょ", "ぎゃ", "ぎぃ", "ぎゅ", "ぎぇ", "ぎょ", "しゃ", "しぃ", "しゅ", "しぇ", "しょ", "しゃ", "しゅ", "しぇ", "しょ", "じゃ", "じゃ", "じぃ", "じゅ", "じゅ", "じぇ", "じぇ", "じょ", "じょ", "じゃ", "じぃ", "じゅ", "じぇ", "じょ", "ちゃ", "ちぃ", "ちゅ", "ちぇ", "ちょ", "ちゃ", "ちぃ", "ちゅ", "ちぇ", "ちょ", "ちゃ", "ちゅ", "ちぇ", "ちょ", "ぢゃ", "ぢぃ", "ぢゅ", "ぢぇ", "ぢょ", "てゃ", "てぃ", "てゅ", "てぇ", "てょ", "でゃ", "でぃ", "でゅ", "でぇ", "でょ", "にゃ", "にぃ", "にゅ", "にぇ", "にょ", "ひゃ", "ひぃ", "ひゅ", "ひぇ", "ひょ", "びゃ", "びぃ", "びゅ", "びぇ", "びょ", "ぴゃ", "ぴぃ", "ぴゅ", "ぴぇ", "ぴょ", "ふぁ", "ふぃ", "ふぇ", "ふぉ", "ふゃ", "ふぃ", "ふゅ", "ふぇ", "ふょ", "みゃ", "みぃ", "みゅ", "みぇ", "みょ", "りゃ", "りぃ", "りゅ", "りぇ", "りょ" };
		/// <summary>
		/// Spellings repeat here too. GetRoman returns the first, so しゃ gives SYA rather than SHA.
		/// </summary>
		static string[] TwoKanaRoman = new string[] { "YE", "WI", "WE", "KYA", "KYI", "KYU", "KYE", "KYO", "GYA", "GYI", "GYU", "GYE", "GYO", "SYA", "SYI", "SYU", "SYE", "SYO", "SHA", "SHU", "SHE", "SHO", "JA", "JYA", "JYI", "JU", "JYU", "JE", "JYE", "JO", "JYO", "ZYA", "ZYI", "ZYU", "ZYE", "ZYO", "TYA", "TYI", "TYU", "TYE", "TYO", "CYA", "CYI", "CYU", "CYE", "CYO", "CHA", "CHU", "CHE", "CHO", "DYA", "DYI", "DYU", "DYE", "DYO", "THA", "THI", "THU", "THE", "THO", "DHA", "DHI", "DHU", "DHE", "DHO", "NYA", "NYI", "NYU", "NYE", "NYO", "HYA", "HYI", "HYU", "HYE", "HYO", "BYA", "BYI", "BYU", "BYE", "BYO", "PYA", "PYI", "PYU", "PYE", "PYO", "FA", "FI", "FE", "FO", "FYA", "FYI", "FYU", "FYE", "FYO", "MYA", "MYI", "MYU", "MYE", "MYO", "RYA", "RYI", "RYU", "RYE", "RYO" };
		#endregion
		/// <summary>
		/// 指定した位置の仮名をローマ字に変換します。2文字の仮名を先に、次に1文字の仮名を探します。
		/// </summary>
		/// <param name="input">仮名の文字列</param>
		/// <param name="start">変換する位置</param>
		/// <param name="romanlen">結果が表す input の文字数。一致しない場合は 0</param>
		/// <returns>ローマ字。一致しない場合は空文字</returns>
		public static string GetRoman(string input, int start, out int romanlen)
		{
			int oneKanaCount = OneKana.Length;
			int twoKanaCount = TwoKana.Length;
			char kana = input[start];
			for (int i = 0; i < twoKanaCount; i++)
			{
				if (start < input.Length - 1 && input.Substring(start, 2) == TwoKana[i])
				{
					romanlen = 2;
					return TwoKanaRoman[i];
				}
			}
			for (int i = 0; i < oneKanaCount; i++)
			{
				if (kana == OneKana[i])
				{
					romanlen = 1;
					return OneKanaRoman[i];
				}
			}
			romanlen = 0;
			return "";

		}
		/// <summary>
		/// Like判定に使うRomanji文字列をひらがなに変更する
		/// </summary>
		public static string FromRoman(string roma)
		{
			StringBuilder sb = new StringBuilder();
			int romaIndex = 0 /*roman*/;
			int twoKanaCount = TwoKana.Length;
			int oneKanaCount = OneKana.Length;
			int romaLength = roma.Length;
			roma = roma.ToUpper();
			while (romaIndex < romaLength)
			{
				bool matched = false;
				for (int i = 0; i < twoKanaCount; i++)
				{
					string match = TwoKanaRoman[i];
					string ins = TwoKana[i];
					if (romaIndex + match.Length - 1 < roma.Length && roma.Substring(romaIndex, match.Length) == match)
					{
						romaIndex += match.Length;
						sb.Append(ins);
						matched = true;
						break;
					}
				}
				//'2文字で一致しなかった場合、1文字での判定を行う
				if (!matched)
				{
					for (int i = 0; i < oneKanaCount; i++)
					{
						string match = OneKanaRoman[i];
						char ins = OneKana[i];
						if (romaIndex + match.Length - 1 < roma.Length && roma.Substring(romaIndex, match.Length) == match)
						{
							romaIndex += match.Length;
							sb.Append(ins);
							matched = true;
							break;
						}
					}
				}
				if (!matched)
					return "";
			}

			return sb.ToString();
		}

	}
}
