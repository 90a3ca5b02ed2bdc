namespace Produire
{
	/// <summary>
	/// ホストに登録されるサービスのクラスが実装すべきインターフェイスを表します。
	/// </summary>
	public interface IRdrHostService
	{
	}
}
