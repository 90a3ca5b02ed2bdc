/*
 * Declares the attributes that mark methods, parameters, properties and enums for Produire,
 * together with the PName and PMultiName name holders. Name-bearing attributes choose a holder by
 * constructor: no argument leaves the name null, one string gives a PName and several give a
 * PMultiName. Particle attributes derive from 助詞Attribute, which gets shared IPParticle instances
 * from PParticle.Create. Most of its subclasses just pass a fixed particle such as を or の.
 */
using System;

namespace Produire
{
	/// <summary>
	/// プロデールのメソッド（名詞を含む）の記述で使用されます。
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class 動詞Attribute : Attribute
	{
		/// <summary>
		/// Null when the parameterless constructor is used.
		/// </summary>
		public readonly IPName Names;
		public IPName Yomi;
		public 動詞Attribute()
		{
			this.Names = null;
		}
		/// <summary>
		/// A single argument binds to this overload rather than the params one, so Names is a
		/// PName.
		/// </summary>
		public 動詞Attribute(string name)
		{
			this.Names = new PName(name);
		}
		public 動詞Attribute(params string[] names)
		{
			this.Names = new PMultiName(names);
		}
		/// <summary>
		/// Backing field for 固定. Subclasses may override the property and ignore it.
		/// </summary>
		bool 固定型;
		public virtual bool 固定
		{
			get { return this.固定型; }
			set { 固定型 = value; }
		}
		/// <summary>
		/// Reads Yomi.Text, so Yomi must first have been set through よみ, よみ一覧 or the field.
		/// </summary>
		public string よみ
		{
			get { return this.Yomi.Text; }
			set
			{
				// Replaces any list set through よみ一覧, after which よみ一覧 reads null.
				this.Yomi = new PName(value);
			}
		}
		public string[] よみ一覧
		{
			get
			{
				// Returns null unless Yomi holds a PMultiName, for example after よみ was set.
				if (!(this.Yomi is PMultiName))
					return null;
				return ((PMultiName)this.Yomi).Names;
			}
			set { this.Yomi = new PMultiName(value); }
		}
	}

	/// <summary>
	/// 手順定義として公開する名詞（手順）を指定します。
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class 名詞手順Attribute : 動詞Attribute
	{
		public 名詞手順Attribute()
			: base()
		{
		}
		public 名詞手順Attribute(string name)
			: base(name)
		{
		}
		public 名詞手順Attribute(params string[] names)
			: base(names)
		{
		}
		/// <summary>
		/// Always true for this attribute, and assignments are ignored.
		/// </summary>
		public override bool 固定
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
	}

	/// <summary>
	/// 任意の名前に対して使用する名前情報を表します。
	/// </summary>
	public struct PName : IPName
	{
		string val;
		public PName(string name)
		{
			this.val = name;
		}
		/// <summary>
		/// Exact ordinal string equality, with no NamingComparer folding.
		/// </summary>
		public bool Contains(string value)
		{
			return value == this.val;
		}
		/// <summary>
		/// Holds a single name: Length is always 1 and the indexer returns it for any index.
		/// </summary>
		public int Length { get { return 1; } }
		public string Text { get { return this.val; } }
		public string this[int index]
		{
			get { return this.val; }
		}
		public override string ToString()
		{
			return this.val;
		}
	}
	/// <summary>
	/// 任意の名前に対して使用する複数の名前情報を表します。
	/// </summary>
	public struct PMultiName : IPName
	{
		string[] nms;
		public PMultiName(params string[] names)
		{
			this.nms = names;
		}
		public bool Contains(string value)
		{
			// Exact ordinal match against any of the names.
			return Array.IndexOf(this.nms, value) != -1;
		}
		/// <summary>
		/// 名前の件数を取得します。
		/// </summary>
		public int Length
		{
			get { return this.nms.Length; }
		}
		/// <summary>
		/// 代表の名前を取得します。
		/// </summary>
		public string Text
		{
			get
			{
				// Falls back to an empty string when constructed with no names.
				if (this.nms.Length == 0)
					return "";
				return this.nms[0];
			}
		}
		/// <summary>
		/// 同義の名前を配列で取得します。
		/// </summary>
		public string[] Names { get { return this.nms; } }
		/// <summary>
		/// 指定した位置の同義の名前を取得します。
		/// </summary>
		public string this[int index]
		{
			get { return this.nms[index]; }
		}
		/// <summary>
		/// この名前の文字列形式を返します。
		/// </summary>
		public override string ToString()
		{
			// Comma-joined, so {"a","b"} gives "a,b".
			return string.Join(",", this.nms);
		}
	}

	/// <summary>
	/// 名詞手順メソッドに付加する手順名を指定します。
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class 手順名Attribute : Attribute
	{
		public readonly string[] Names;
		/// <summary>
		/// Keeps the passed array itself as Names.
		/// </summary>
		public 手順名Attribute(params string[] names)
		{
			this.Names = names;
		}
	}

	/// <summary>
	/// 対象となる列挙体の型を指定します。
	/// 通常の型（非列挙体）の場合は無視されます。
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
	public class 列挙体Attribute : Attribute
	{
		/// <summary>
		/// Null when the parameterless constructor is used.
		/// </summary>
		System.Type enumType;
		public 列挙体Attribute(Type bindEnumType)
		{
			this.enumType = bindEnumType;
		}

		public 列挙体Attribute()
			: this(null)
		{ }

		/// <summary>
		/// この項目で使用する列挙体の型を取得または設定します。
		/// </summary>
		public Type 列挙体
		{
			get { return this.enumType; }
			set { this.enumType = value; }
		}
	}

	/// <summary>
	/// 引数の省略時の既定値（の）を指定します。
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class 既定Attribute : 助詞Attribute
	{
		public 既定Attribute(string key)
			: base(key)
		{
		}
		/// <summary>
		/// With no key the particle is の. With a key, the string overload of 助詞Attribute is used.
		/// </summary>
		public 既定Attribute()
			: base("の")
		{
		}
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public class 助詞Attribute : Attribute
	{
		IPParticle particle;
		/// <summary>
		/// Passes the array to PParticle.Create, which returns null for an empty array and sorts a
		/// longer one in place.
		/// </summary>
		public 助詞Attribute(params string[] 助詞一覧)
		{
			this.particle = PParticle.Create(助詞一覧);
		}
		public 助詞Attribute(string 助詞)
		{
			this.particle = PParticle.Create(助詞);
		}
		/// <summary>
		/// Lets subclasses supply a prebuilt particle, as へAttribute does with the shared へ
		/// instance.
		/// </summary>
		protected 助詞Attribute(IPParticle particle)
		{
			this.particle = particle;
		}
		public IPParticle Particle { get { return this.particle; } }
	}

	/// <summary>
	/// 引数を省略可能にします。
	/// 省略時に既定値（null）を使用するかを指定します。
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class 省略Attribute : Attribute
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used.
		/// </summary>
		object value;
		public 省略Attribute()
		{
		}
		public 省略Attribute(object 既定値)
		{
			this.value = 既定値;
		}
		/// <summary>
		/// 引数が省略されたときに用いる既定値を取得または設定します。
		/// </summary>
		public object 既定値
		{
			get { return this.value; }
			set { this.value = value; }
		}
	}

	/// <summary>
	/// Applied to methods. The subclasses below fix the particle to を, へ, から, で or が.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public class 自分Attribute : 助詞Attribute
	{
		public 自分Attribute(params string[] 助詞一覧)
			: base(助詞一覧)
		{
		}
		public 自分Attribute(string 助詞)
			: base(助詞)
		{
		}
	}

	public sealed class 自分をAttribute : 自分Attribute
	{
		public 自分をAttribute()
			: base("を")
		{
		}
	}

	public sealed class 自分へAttribute : 自分Attribute
	{
		public 自分へAttribute()
			: base("へ")
		{
		}
	}

	public sealed class 自分からAttribute : 自分Attribute
	{
		public 自分からAttribute()
			: base("から")
		{
		}
	}

	public sealed class 自分でAttribute : 自分Attribute
	{
		public 自分でAttribute()
			: base("で")
		{
		}
	}

	public sealed class 自分がAttribute : 自分Attribute
	{
		public 自分がAttribute()
			: base("が")
		{
		}
	}

	/// <summary>
	/// プロデールのメソッド（名詞を含む）の記述で使用されます。
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class 補語Attribute : Attribute
	{
		/// <summary>
		/// AllowMultiple lets one method carry several of these, each with its own string.
		/// </summary>
		public readonly string 形式補語;
		public 補語Attribute(string 形式補語)
		{
			this.形式補語 = 形式補語;
		}
	}

	/// <summary>
	/// プロパティがプロデールの型・項目であることを示します。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class 設定項目Attribute : Attribute
	{
		/// <summary>
		/// Same holder rule as 動詞Attribute: null, PName or PMultiName depending on the constructor.
		/// </summary>
		public readonly IPName PName;
		public 設定項目Attribute()
		{
			this.PName = null;
		}
		public 設定項目Attribute(string name)
		{
			this.PName = new PName(name);
		}
		public 設定項目Attribute(params string[] names)
		{
			this.PName = new PMultiName(names);
		}
	}

	/// <summary>
	/// プロデール文の記述において省略可能であることを示します。
	/// 対象メソッドの代名詞は省略可能になります。ただし１度だけです。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class 形容詞Attribute : 設定項目Attribute
	{
		/// <summary>
		/// プロパティに属性を適用します。
		/// </summary>
		public 形容詞Attribute()
		{
		}
	}
}
