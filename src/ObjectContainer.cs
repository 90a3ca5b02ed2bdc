/*
 * Two hidden interfaces for collection-style reads: IObjectCollection looks up a child class by
 * string key and lists its children, and IObjectContainer adds a name.
 */
using System.Collections;
using System.Collections.Generic;

namespace Produire
{
	/// <summary>
	/// コレクション化読み取りに使用します。
	/// </summary>
	[非表示]
	public interface IObjectCollection:IProduireClass
	{
		bool TryGeyValue(string key, out IProduireClass value);

		IList Children
		{
			get;
		}
	}

	/// <summary>
	/// 要素を参照する次元のオブジェクトです。パーサに使用します。
	/// </summary>
	[非表示]
	public interface IObjectContainer:IObjectCollection,IProduireClass
	{
		string Name
		{
			get;
		}
	}
}
