/*
 * Attribute classes that hold metadata as constructor arguments and named properties, for
 * reflection over types, methods, properties and assemblies. Each AttributeUsage fixes the allowed
 * targets and whether the attribute may repeat; only ResourceAssemblyAttribute,
 * ResourceProduireFileAttribute and 変換型Attribute may be applied more than once to one target.
 * Apart from 種類Attribute picking a default LoadMode, the classes only store and expose their
 * arguments.
 */
using System;

namespace Produire
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false)]
	public class 種類Attribute : Attribute
	{
		public readonly string Name;
		ClassLoadMode _loadMode;
		public 種類Attribute(string name, ClassLoadMode loadMode)
		{
			Name = name;
			// Stores the given mode as is.
			LoadMode = loadMode;
		}
		public 種類Attribute(string name)
		{
			Name = name;
			// A non-null name selects IncludeNonPublic | Explicit; a null name leaves LoadMode at
			// ClassLoadMode's default value.
			if (Name != null)
				LoadMode = ClassLoadMode.IncludeNonPublic | ClassLoadMode.Explicit;
		}
		public 種類Attribute(string name, Type inheritanceType)
			: this(name)
		{
			// Inheritance
			ExtraTypeInfo = inheritanceType;
		}
		/// <summary>
		/// Chains through (null, type) to (null), so Name is null, LoadMode keeps its default value
		/// and ExtraTypeInfo holds the type.
		/// </summary>
		public 種類Attribute(Type inheritanceType)
			: this(null, inheritanceType)
		{
		}
		/// <summary>
		/// Unlike new 種類Attribute(null), this sets LoadMode to Public.
		/// </summary>
		public 種類Attribute()
		{
			Name = null;
			LoadMode = ClassLoadMode.Public;
		}
		public readonly Type ExtraTypeInfo;
		/// <summary>
		/// Has a public setter, so it can also be given as a named argument where the attribute is
		/// applied, overriding the constructor's choice.
		/// </summary>
		public ClassLoadMode LoadMode
		{
			get { return _loadMode; }
			set { _loadMode = value; }
		}

		string _よみ;
		public string よみ
		{
			get { return _よみ; }
			set { _よみ = value; }
		}

		string _DocUrl;
		public string DocUrl
		{
			get { return _DocUrl; }
			set { _DocUrl = value; }
		}
	}
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public class PluginAcceptVersionAttribute : Attribute
	{
		string _ver;
		public PluginAcceptVersionAttribute(string version) { _ver = version; }
		public string Version { get { return _ver; } }
	}
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public class PluginVersionAttribute : Attribute
	{
		public readonly string Version;
		public PluginVersionAttribute(string version) { Version = version; }
	}
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public class PluginDescriptionAttribute : Attribute
	{
		public readonly string Description;
		public PluginDescriptionAttribute(string description) { Description = description; }
	}
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public class PluginNameAttribute : Attribute
	{
		public readonly string PluginName;
		public PluginNameAttribute(string pluginName) { PluginName = pluginName; }
	}
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class ResourceAssemblyAttribute : Attribute
	{
		public readonly string ResourcePath;
		public ResourceAssemblyAttribute(string resourcePath) { ResourcePath = resourcePath; }
	}
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class ResourceProduireFileAttribute : Attribute
	{
		public readonly string ResourcePath;
		public readonly string FileName;
		public ResourceProduireFileAttribute(string resourcePath, string filename)
		{ ResourcePath = resourcePath; FileName = filename; }
	}
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class コード出力Attribute : Attribute
	{
		string _creationVerb;
		bool _createContainerObj;
		public コード出力Attribute(string creationVerb, bool createContainerObject)
		{
			_creationVerb = creationVerb;
			_createContainerObj = createContainerObject;
		}
		public string CreationVerb { get { return _creationVerb; } }
		public bool CreateContainerObject { get { return _createContainerObj; } }
	}
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public sealed class 部品生成Attribute : Attribute
	{
		public 部品生成Attribute()
		{
		}
	}
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class 生成設定Attribute : Attribute
	{
		string _dependence;
		bool _last = false;
		public 生成設定Attribute()
		{
		}
		public string Dependence
		{
			get { return _dependence; }
			set { _dependence = value; }
		}

		/// <summary>
		/// trueのとき、最後に呼び出される。
		/// </summary>
		public bool Last
		{
			get { return _last; }
			set { _last = value; }
		}
	}
	/// <summary>
	/// TreeProcessとWrapperで使用するラッパークラスを作る時に、
	/// クラスのパスを登録するために使う
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
	public sealed class 対応型Attribute : Attribute
	{
		public readonly Type ManagedType;
		public 対応型Attribute(Type managedType)
		{
			ManagedType = managedType;
		}
	}
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
	public sealed class 変換型Attribute : Attribute
	{
		public readonly Type ManagedType;
		public 変換型Attribute(Type managedType)
		{
			ManagedType = managedType;
		}
	}
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class 要求動作Attribute : Attribute
	{
		RequireActions _action;
		public 要求動作Attribute(RequireActions action)
		{
			_action = action;
		}
		public RequireActions Action { get { return _action; } }
	}
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public sealed class 手順Attribute : 動詞Attribute
	{
		public 手順Attribute() { }
		/// <summary>
		/// Both forward their names to the base constructor; a single string binds to this overload
		/// rather than to the params one.
		/// </summary>
		public 手順Attribute(string name) : base(name) { }
		public 手順Attribute(params string[] names) : base(names) { }
	}
}
