/*
 * Parameter attributes that pair a particle, passed to 助詞Attribute through its string overload,
 * with a separate counter word kept as plain text and exposed as 数詞 or MeasureWord. 自分連体詞Attribute
 * carries only the particle.
 */
using System;

namespace Produire
{
	[AttributeUsage(AttributeTargets.Parameter)]
	public class 自分連体詞Attribute : 助詞Attribute
	{
		public 自分連体詞Attribute(string 助詞)
			: base(助詞)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public class 自分序数詞Attribute : 助詞Attribute
	{
		string measureWord;
		public 自分序数詞Attribute(string 助数詞, string 助詞)
			: base(助詞)
		{
			this.measureWord = 助数詞;
		}
		public string 数詞 { get { return this.measureWord; } }
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public class 序数詞Attribute : 助詞Attribute
	{
		string measureWord;
		public 序数詞Attribute(string 助数詞, string 助詞名)
			: base(助詞名)
		{
			this.measureWord = 助数詞;
		}
		public string MeasureWord { get { return this.measureWord; } }
	}
}
