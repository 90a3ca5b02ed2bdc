namespace Produire
{
	/// <summary>
	/// 処理の安全性の段階を指定します。
	/// </summary>
	public enum SecureLevel
	{
		/// <summary>
		/// 安全な処理です。
		/// </summary>
		Safe,
		/// <summary>
		/// 注意が必要な処理です。
		/// </summary>
		Warning,
		/// <summary>
		/// 危険な処理です。
		/// </summary>
		Dangerous,
	}
}
