using System;

namespace Produire
{
	/// <summary>
	/// Produireプログラムの格納先クラスの属性
	/// このプログラムがメインスレッドに実行されるかを指定する。
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class メインスレッドAttribute : Attribute
	{
		/// <summary>
		/// プログラムをメインスレッドで実行するように属性を適用します。
		/// </summary>
		public メインスレッドAttribute()
		{
		}
	}
}
