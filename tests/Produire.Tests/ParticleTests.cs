/*
 * Checks the particle attributes placed on the parameters of the 送る fixture method. It also checks
 * that PParticle keeps one shared instance per particle set, so equal sets compare by reference
 * whatever their order or width.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Produire;
using Xunit;

namespace Produire.Tests
{
	public class ParticleTests
	{
		/// <summary>
		/// The fixture has one parameter per particle attribute, and only its attributes are read.
		/// </summary>
		[自分を]
		static void 送る([を] string a, [へ] string b, [で] string c, [と] string d, [として] string e, [という] string f,
			[から] string g, [まで] string h, [だけ] string i, [が] string j, [文字] int k, [既定] string l,
			[序数詞("番目", "の")] int m, [自分序数詞("個", "を")] int n, [自分連体詞("この")] string o, [省略(5)] int p)
		{
		}

		static IPParticle ParticleOf(ParameterInfo parameter)
		{
			return parameter.GetCustomAttribute<助詞Attribute>().Particle;
		}

		[Fact]
		public void ParametersCarryTheirParticles()
		{
			ParameterInfo[] ps = typeof(ParticleTests).GetMethod("送る", BindingFlags.NonPublic | BindingFlags.Static).GetParameters();
			// The first fifteen parameters carry a 助詞 attribute. The two 序数詞 attributes take their
			// particle from their second argument, の and を.
			string[] texts = ps.Take(15).Select(p => ParticleOf(p).Text).ToArray();
			Assert.Equal(new string[] { "を", "へ", "で", "と", "として", "という", "から", "まで", "だけ", "が", "文字", "の", "の", "を", "この" }, texts);
			// A particle can have alternate forms: へ also contains に, and という contains と言う.
			Assert.True(ParticleOf(ps[1]).Contains("に"));
			Assert.True(ParticleOf(ps[5]).Contains("と言う"));
			Assert.Equal("番目", ps[12].GetCustomAttribute<序数詞Attribute>().MeasureWord);
			Assert.Equal("個", ps[13].GetCustomAttribute<自分序数詞Attribute>().数詞);
			Assert.Equal(5, ps[15].GetCustomAttribute<省略Attribute>().既定値);
			Assert.Same(PParticle.を, ParticleOf(ps[0]));
			Assert.Same(PParticle.を, typeof(ParticleTests).GetMethod("送る", BindingFlags.NonPublic | BindingFlags.Static).GetCustomAttribute<自分Attribute>().Particle);
			Assert.Equal(_助詞.を, ParticleOf(ps[0]).Text);
			Assert.Equal("から", _助詞.から);
			Assert.Equal("まで", _助詞.まで);
		}

		[Fact]
		public void OneInstanceIsSharedPerParticle()
		{
			// Create returns the shared instance that holds the given form, so に gives へ.
			// Full-width and case variants and reordered sets give the same object, and an empty
			// set gives null.
			Assert.Same(PParticle.へ, PParticle.Create("に"));
			Assert.Same(PParticle.へ, new へAttribute().Particle);
			Assert.True(PParticle.へ.Contains(PParticle.Create("に")));
			Assert.Same(PParticle.Create("ＡＢ"), PParticle.Create("ab"));
			Assert.Same(PParticle.Create(new string[] { "と言う", "という" }), PParticle.Create(new string[] { "という", "と言う" }));
			Assert.Same(new というAttribute().Particle, PParticle.Create(new string[] { "と言う", "という" }));
			Assert.Same(PParticle.から, PParticle.Create(new string[] { "から" }));
			Assert.Null(PParticle.Create(new string[0]));
			Assert.True(PParticle.を.Contains(new をAttribute().Particle));
			Assert.False(PParticle.を.Contains(PParticle.から));
		}

		[Fact]
		public void NamesAreAddedOnce()
		{
			List<string> list = new List<string> { "を" };
			// AddNamesTo appends only names not already in the list, so を is not added twice and a
			// repeated call adds nothing.
			PParticle.を.AddNamesTo(list);
			PParticle.へ.AddNamesTo(list);
			PParticle.へ.AddNamesTo(list);
			Assert.Equal(new string[] { "を", "へ", "に" }, list);
			Assert.Equal("へ,に", PParticle.へ.ToString());
		}
	}
}
