namespace Produire
{
	/// <summary>
	/// 序数で呼び出したオブジェクトの参照を返します。
	/// </summary>
	[非表示]
	public interface IOrdinalObject:IProduireClass
	{
		/// <summary>
		/// 数値と単位を指定して参照します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="measureWord"></param>
		/// <returns></returns>
		object this[int index, string measureWord]{get;}
	}
}
