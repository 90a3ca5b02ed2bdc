namespace Produire
{
	/// <summary>
	/// プロデールから扱うクラスが実装するインターフェイスを表します。
	/// </summary>
	public interface IProduireClass
	{
	}
}
