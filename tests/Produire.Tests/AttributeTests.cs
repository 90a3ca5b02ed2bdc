/*
 * Checks that the Produire attributes on a sample plugin class, its members and this test assembly
 * read back by reflection with the values they were given. It also checks that the constructors
 * and setters of the naming attributes apply their defaults and rules. メモ帳 is a fixture: its
 * members hold no logic, and the tests read only their attributes.
 */
using System;
using System.Linq;
using System.Reflection;
using Produire;
using Xunit;

[assembly: PluginName("テスト部品")]
[assembly: PluginVersion("1.2")]
[assembly: PluginDescription("説明")]
[assembly: PluginAcceptVersion("1.0")]
[assembly: ResourceAssembly("a.resources")]
[assembly: ResourceAssembly("b.resources")]
[assembly: ResourceProduireFile("res", "main.rdr")]

namespace Produire.Tests
{
	/// <summary>
	/// A name argument gives a load mode of IncludeNonPublic | Explicit, as asserted below, and the
	/// Type argument comes back as ExtraTypeInfo.
	/// </summary>
	[種類("メモ帳", typeof(string), よみ = "めもちょう", DocUrl = "http://localhost/doc")]
	[コード出力("作る", true)]
	[対応型(typeof(string))]
	[変換型(typeof(int))]
	[変換型(typeof(long))]
	[要求動作(RequireActions.SystemFileAccess | RequireActions.NetworkAccess)]
	[セキュリティ(SecureLevel.Warning)]
	[メインスレッド]
	[長音ゆらぎ]
	public class メモ帳 : IProduireClass
	{
		[手順("開く", "開ける", よみ = "ひらく")]
		public void 開く([を] string path)
		{
		}

		/// <summary>
		/// Puts a noun procedure, a list of procedure names and two 補語 forms on one method, so the
		/// tests can read a fixed PName and a name list from the same member.
		/// </summary>
		[名詞手順("内容")]
		[手順名("内容", "中身")]
		[補語("の")]
		[補語("を")]
		public string 内容()
		{
			return "";
		}

		[設定項目("幅")]
		[生成設定(Dependence = "高さ", Last = true)]
		public int 幅 { get; set; }

		[形容詞]
		[非生成]
		public bool 有効 { get; set; }

		[非表示]
		[除外]
		public int 内部 { get; set; }

		[部品生成]
		public void 生成()
		{
		}
	}

	public class AttributeTests
	{
		/// <summary>
		/// GetCustomAttribute&lt;T&gt; returns null when the member has no attribute of T or of a
		/// type derived from T, and several asserts below rely on the derived-type match.
		/// </summary>
		static T Get<T>(MemberInfo member) where T : Attribute
		{
			return member.GetCustomAttribute<T>();
		}

		[Fact]
		public void HostReadsPluginTypeAttributesThroughReflection()
		{
			Type type = typeof(メモ帳);
			種類Attribute kind = Get<種類Attribute>(type);
			Assert.Equal("メモ帳", kind.Name);
			Assert.Equal(ClassLoadMode.IncludeNonPublic | ClassLoadMode.Explicit, kind.LoadMode);
			Assert.Equal(typeof(string), kind.ExtraTypeInfo);
			Assert.Equal("めもちょう", kind.よみ);
			Assert.Equal("http://localhost/doc", kind.DocUrl);
			Assert.Equal("作る", Get<コード出力Attribute>(type).CreationVerb);
			Assert.True(Get<コード出力Attribute>(type).CreateContainerObject);
			Assert.Equal(typeof(string), Get<対応型Attribute>(type).ManagedType);
			// Reflection does not fix the order of repeated attributes, so the types are sorted by
			// name before comparing: Int32 comes before Int64.
			Assert.Equal(new Type[] { typeof(int), typeof(long) }, type.GetCustomAttributes<変換型Attribute>().Select(a => a.ManagedType).OrderBy(t => t.Name));
			Assert.Equal(RequireActions.SystemFileAccess | RequireActions.NetworkAccess, Get<要求動作Attribute>(type).Action);
			Assert.NotNull(Get<セキュリティAttribute>(type));
			Assert.NotNull(Get<メインスレッドAttribute>(type));
			Assert.NotNull(Get<長音ゆらぎAttribute>(type));

			PropertyInfo width = type.GetProperty("幅");
			Assert.Equal("高さ", Get<生成設定Attribute>(width).Dependence);
			Assert.True(Get<生成設定Attribute>(width).Last);
			// 有効 carries only 非生成, yet 非表示Attribute is found on it, so 非生成 is read as a 非表示 with
			// FormDesigner as its target. An explicit 非表示 hides from All.
			Assert.Equal(VisibilityTarget.FormDesigner, Get<非表示Attribute>(type.GetProperty("有効")).HiddenTarget);
			Assert.Equal(VisibilityTarget.All, Get<非表示Attribute>(type.GetProperty("内部")).HiddenTarget);
			Assert.NotNull(Get<除外Attribute>(type.GetProperty("内部")));
			Assert.NotNull(Get<部品生成Attribute>(type.GetMethod("生成")));

			Assembly plugin = type.Assembly;
			Assert.Equal("テスト部品", plugin.GetCustomAttribute<PluginNameAttribute>().PluginName);
			Assert.Equal("1.2", plugin.GetCustomAttribute<PluginVersionAttribute>().Version);
			Assert.Equal("説明", plugin.GetCustomAttribute<PluginDescriptionAttribute>().Description);
			Assert.Equal("1.0", plugin.GetCustomAttribute<PluginAcceptVersionAttribute>().Version);
			// Sorted for the same reason: the order of repeated assembly attributes is not fixed.
			Assert.Equal(new string[] { "a.resources", "b.resources" }, plugin.GetCustomAttributes<ResourceAssemblyAttribute>().Select(a => a.ResourcePath).OrderBy(p => p));
			ResourceProduireFileAttribute file = plugin.GetCustomAttribute<ResourceProduireFileAttribute>();
			Assert.Equal("res", file.ResourcePath);
			Assert.Equal("main.rdr", file.FileName);
		}

		[Fact]
		public void LoadModeFollowsTheConstructor()
		{
			// Each constructor sets its own load mode: a name gives IncludeNonPublic | Explicit,
			// no arguments gives Public, a Type alone leaves the default value, and an explicit
			// mode is kept as given.
			Assert.Equal(ClassLoadMode.IncludeNonPublic | ClassLoadMode.Explicit, new 種類Attribute("名前").LoadMode);
			Assert.Equal(ClassLoadMode.Public, new 種類Attribute().LoadMode);
			Assert.Equal(default(ClassLoadMode), new 種類Attribute(typeof(int)).LoadMode);
			Assert.Equal(ClassLoadMode.Explicit, new 種類Attribute("名前", ClassLoadMode.Explicit).LoadMode);
		}

		[Fact]
		public void ProceduresAreNamedThroughReflection()
		{
			Type type = typeof(メモ帳);
			手順Attribute open = Get<手順Attribute>(type.GetMethod("開く"));
			// Two names give a PMultiName whose Text is the first name. よみ一覧 stays null when only
			// よみ is set, and 固定 is false for a verb procedure.
			Assert.IsType<PMultiName>(open.Names);
			Assert.True(open.Names.Contains("開ける"));
			Assert.Equal("開く", open.Names.Text);
			Assert.Equal("ひらく", open.よみ);
			Assert.Null(open.よみ一覧);
			Assert.False(open.固定);

			MethodInfo content = type.GetMethod("内容");
			名詞手順Attribute noun = Get<名詞手順Attribute>(content);
			// A noun procedure with one name gives a single PName and is 固定.
			Assert.IsType<PName>(noun.Names);
			Assert.True(noun.固定);
			Assert.Equal(new string[] { "内容", "中身" }, Get<手順名Attribute>(content).Names);
			Assert.Equal(new string[] { "の", "を" }, content.GetCustomAttributes<補語Attribute>().Select(a => a.形式補語).OrderBy(s => s));
			Assert.Equal("幅", Get<設定項目Attribute>(type.GetProperty("幅")).PName.Text);
			// 形容詞 with no name leaves PName null.
			Assert.Null(Get<形容詞Attribute>(type.GetProperty("有効")).PName);
		}

		[Fact]
		public void NamesAndReadingsFollowTheirRules()
		{
			Assert.Null(new 手順Attribute().Names);
			名詞手順Attribute noun = new 名詞手順Attribute();
			// Setting 固定 to false on a noun procedure has no effect: it still reads true.
			noun.固定 = false;
			Assert.True(noun.固定);

			手順Attribute verb = new 手順Attribute("読む");
			verb.よみ一覧 = new string[] { "よむ", "よみこむ" };
			Assert.Equal(new string[] { "よむ", "よみこむ" }, verb.よみ一覧);
			// よみ returns the first entry of よみ一覧.
			Assert.Equal("よむ", verb.よみ);
			Assert.Throws<NullReferenceException>(() => new 手順Attribute().よみ);

			PMultiName names = new PMultiName("読む", "読み込む");
			Assert.Equal(2, names.Length);
			Assert.Equal("読み込む", names[1]);
			Assert.Equal("読む,読み込む", names.ToString());
			Assert.False(names.Contains("書く"));
			// An empty name list gives empty Text.
			Assert.Equal("", new PMultiName(new string[0]).Text);

			PName name = new PName("書く");
			Assert.Equal(1, name.Length);
			// A PName ignores the index, so name[5] still returns its only name, and Length is 1.
			Assert.Equal("書く", name[5]);
			Assert.Equal("書く", name.ToString());
		}
	}
}
