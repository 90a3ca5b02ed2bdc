namespace brirevo
{
	/// <summary>
	/// NameOnly is 0 and therefore the default when no mode is given.
	/// </summary>
	public enum FileFolderListResult
	{
		/// <summary>
		/// リストア結果をファイルのみにします。
		/// </summary>
		NameOnly,
		/// <summary>
		/// リストア結果をファイルのフルパスにします。
		/// </summary>
		FullPath,
		/// <summary>
		/// リストア結果を指定したフォルダからの相対パスにします。
		/// </summary>
		RelativePath,
	}
}
