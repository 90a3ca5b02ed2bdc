namespace Produire
{
	/// <summary>
	/// エラーに付与される番号を記載します。
	/// </summary>
	public enum PErrors
	{
		/// <summary>
		/// These numbers are fixed error codes rather than ordinals. Declaration order does not
		/// matter, but each value must stay unchanged.
		/// </summary>
		指定してください = 104,
		範囲外 = 103,
		指定できません = 110,
		/// <summary>
		/// 手順が不正であることに使われます。
		/// </summary>
		適した手順が見つからない = 117,
		/// <summary>
		/// ファイルの詳細版であることを表します。フルパスで表記される場合は、必ず付与する必要があります。
		/// </summary>
		ファイルが見つからない = 201,
		/// <summary>
		/// ファイルの詳細版であることを表します。フルパスで表記される場合は、必ず付与する必要があります。
		/// </summary>
		フォルダが見つからない = 202,
		/// <summary>
		/// 関数設定項目が見つからない
		/// </summary>
		関数設定項目が見つからない = 302,
	}
}
