using System;

namespace Produire
{
	/// <summary>
	/// 変数生成試行時に、どのようなクラスを使用するか指定します。
	/// </summary>
	[Flags]
	public enum ClassLoadMode
	{
		/// <summary>
		/// 公開された属性のクラスのみを探索します。
		/// </summary>
		Public = 0,
		/// <summary>
		/// 公開されていない属性も含めて探索します。
		/// </summary>
		IncludeNonPublic = 1,
		/// <summary>
		/// 属性に限らず明示的に登録されたクラスのみを探索します。
		/// </summary>
		Explicit = 2,
	}
}
