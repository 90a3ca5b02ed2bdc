namespace Produire
{
	/// <summary>
	/// ドライバー用のクラスです。
	/// </summary>
	public interface IPDriverType
	{
		/// <summary>
		/// Receives the underlying object that the driver type wraps.
		/// </summary>
		void SetBaseObject(object baseObject);
	}
}
