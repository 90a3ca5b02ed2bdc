namespace Produire
{
	/// <summary>
	/// 複数の定数をECIで解決できるクラスです。
	/// </summary>
	public interface IPConstTable
	{
		/// <summary>
		/// 一致する名前を返します。
		/// </summary>
		/// <returns></returns>
		string[] GetNames();
	}
}
