/*
 * Binds a Produire procedure to the scope captured at construction. Invoke forwards that scope
 * with the arguments and returns the result as T.
 */
using System;

namespace Produire
{
	/// <summary>
	/// プロデールの手順の参照値を表現します。
	/// </summary>
	public sealed class PDelegate
	{
		public readonly IProduireDelegate pDelegate;
		IScope scope;

		public PDelegate(IScope scope, IProduireDelegate pDelegate)
		{
			this.pDelegate = pDelegate;
			this.scope = scope;
		}
		/// <summary>
		/// 手順を実行します。
		/// </summary>
		public T Invoke<T>(params Object[] parameters)
		{
			return pDelegate.Invoke<T>(this.scope, parameters);
		}
	}
}
