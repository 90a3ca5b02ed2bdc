/*
 * Provides the particle objects that parameter attributes attach, caching them so repeated
 * requests for the same text return the same instance. Create looks a name up in a static cache
 * that uses NamingComparer and adds a PParticle on a miss. An array of several names becomes one
 * PMultiParticle keyed by its sorted, comma-joined names. The static constructor pre-registers
 * common particles, mapping both へ and に to a single PMultiParticle. The attribute classes below
 * each pass a fixed particle to 助詞Attribute.
 */
using System;
using System.Collections.Generic;

namespace Produire
{
	/// <summary>
	/// プロデールの助詞です。
	/// </summary>
	public class PParticle : IPParticle
	{
		/// <summary>
		/// Keyed with NamingComparer, so full-width and half-width forms of a letter or digit share
		/// one entry.
		/// </summary>
		static readonly Dictionary<string, IPParticle> cache = new Dictionary<string, IPParticle>(NamingComparer.Default);
		string value;

		PParticle(string particleString)
		{
			this.value = particleString;
		}

		/// <summary>
		/// この助詞が指定された助詞と等しいかを判定します。
		/// </summary>
		public bool Contains(string value)
		{
			return value == this.value;
		}

		/// <summary>
		/// この助詞が指定された助詞と等しいかを判定します。
		/// </summary>
		public bool Contains(IPParticle key)
		{
			// Reference comparison is enough because Create hands out one cached instance per
			// name.
			return ReferenceEquals(this, key);
		}

		public void AddNamesTo(List<string> list)
		{
			if(!list.Contains(this.value))
				list.Add(this.value);
		}

		/// <summary>
		/// 助詞の文字を取得します。
		/// </summary>
		public string Text { get { return this.value; } }

		/// <summary>
		/// 助詞をそのままを文字列化した表現として、文字列を返します。
		/// </summary>
		public override string ToString()
		{
			return this.value;
		}

		/// <summary>
		/// The cache initializer runs before this body, so Create can be used here. へ is built
		/// directly and then registered under both へ and に, so Create("に") returns this same
		/// object.
		/// </summary>
		static PParticle()
		{
			へ = new PMultiParticle("へ", "に");
			の = Create("の");
			を = Create("を");
			から = Create("から");
			まで = Create("まで");
			として = Create("として");
			cache["へ"] = へ;
			cache["に"] = へ;
		}

		/// <summary>
		/// 指定した文字列一覧から、一致する助詞のインスタンスを生成（または取得）します。
		/// </summary>
		public static IPParticle Create(string particleString)
		{
			IPParticle インスタンス;
			if (cache.TryGetValue(particleString, out インスタンス))
				return インスタンス;

			particleString = string.Intern(particleString);
			インスタンス = new PParticle(particleString);
			cache.Add(particleString, インスタンス);
			return インスタンス;
		}
		/// <summary>
		/// 指定した文字列一覧から、一致する助詞のインスタンスを生成（または取得）します。
		/// </summary>
		public static IPParticle Create(string[] particles)
		{
			// Empty input gives null, and one name defers to the single-name overload. Otherwise
			// the caller's array is sorted in place and joined with commas as the key, so
			// {"や","と"} and {"と","や"} share one PMultiParticle.
			if (particles.Length == 0)
				return null;
			if (particles.Length == 1)
				return Create(particles[0]);
			Array.Sort(particles);
			IPParticle インスタンス;
			string words = string.Join(",", particles);
			if (!cache.TryGetValue(words, out インスタンス))
			{
				インスタンス = new PMultiParticle(particles);
				cache.Add(words, インスタンス);
			}
			return インスタンス;
		}
		public static readonly PMultiParticle へ;
		public static readonly IPParticle の, を, から, まで, として;
	}

	/// <summary>
	/// プロデールの助数詞です。
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public class 助数詞Attribute : 助詞Attribute
	{
		public 助数詞Attribute(string 数詞)
			: base(数詞)
		{
		}
	}

	/// <summary>
	/// プロデールの助詞「を」です。
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public class をAttribute : 助詞Attribute
	{
		public をAttribute()
			: base("を")
		{
		}
	}

	/// <summary>
	/// プロデールの助詞「へ」「に」です。
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public class へAttribute : 助詞Attribute
	{
		public へAttribute()
			: base(PParticle.へ)
		{
		}
	}
	public class PMultiParticle : IPParticle
	{
		internal PMultiParticle(params string[] particles)
		{
			this.particles = particles;
		}
		string[] particles;
		public bool Contains(string value)
		{
			return Array.IndexOf(this.particles, value) != -1;
		}
		public bool Contains(IPParticle key)
		{
			// Matches on key.Text, which for a multi-particle key is only its first name.
			return Contains(key.Text);
		}

		public void AddNamesTo(List<string> list)
		{
			// Appends each name not already present, keeping first-seen order.
			for(int i = 0;i<particles.Length;i++ )
			{
				string name = particles[i];
				if (!list.Contains(name))
					list.Add(name);
			}
		}

		/// <summary>
		/// Returns the first name, or the placeholder (助詞なし) when built with none.
		/// </summary>
		public string Text { get {return this.particles.Length ==0?"(助詞なし)": this.particles[0]; } }

		/// <summary>
		/// 助詞をそのままを文字列化した表現として、文字列を返します。
		/// </summary>
		public override string ToString()
		{
			return String.Join(",", particles);
		}
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public class でAttribute : 助詞Attribute
	{
		public でAttribute()
			: base("で")
		{
		}
	}
	[AttributeUsage(AttributeTargets.Parameter)]
	public class とAttribute : 助詞Attribute
	{
		public とAttribute()
			: base("と")
		{
		}
	}
	[AttributeUsage(AttributeTargets.Parameter)]
	public class としてAttribute : 助詞Attribute
	{
		public としてAttribute()
			: base("として")
		{
		}
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public class というAttribute : 助詞Attribute
	{
		/// <summary>
		/// Built once for all instances. The two spellings form one cached multi-particle.
		/// </summary>
		static readonly IPParticle particle = PParticle.Create(new string[] { "という", "と言う" });
		public というAttribute()
			: base(particle)
		{
		}
	}
	[AttributeUsage(AttributeTargets.Parameter)]
	public class からAttribute : 助詞Attribute
	{
		public からAttribute()
			: base("から")
		{
		}
	}
	[AttributeUsage(AttributeTargets.Parameter)]
	public class までAttribute : 助詞Attribute
	{
		public までAttribute()
			: base("まで")
		{
		}
	}
	[AttributeUsage(AttributeTargets.Parameter)]
	public class だけAttribute : 助詞Attribute
	{
		public だけAttribute()
			: base("だけ")
		{
		}
	}
	[AttributeUsage(AttributeTargets.Parameter)]
	public class 文字Attribute : 助数詞Attribute
	{
		public 文字Attribute()
			: base("文字")
		{
		}
	}
	[AttributeUsage(AttributeTargets.Parameter)]
	public class がAttribute : 助詞Attribute
	{
		public がAttribute()
			: base("が")
		{
		}
	}
}
