/*
 * Contract for classes that expose an underlying object through a read-only property.
 */
namespace Produire
{
	/// <summary>
	/// 管理されたオブジェクトを扱うクラスのインターフェイスを表します。
	/// </summary>
	public interface IPManagedValue
	{
		object ManagedObject
		{
			get;
		}
	}
}
