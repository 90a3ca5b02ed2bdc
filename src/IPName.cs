namespace Produire
{	    
    /// <summary>
    /// 変数名のように、名詞的な表現を指定する値を表すクラスです。
    /// </summary>
    public interface IPName 
    {
    	/// <summary>
    	/// その文字列が含まれているかどうかを返します。
    	/// </summary>
    	/// <param name="value"></param>
    	/// <returns></returns>
    	bool Contains(string value);

    	/// <summary>
    	/// 要素数を取得します。
    	/// </summary>
        int Length{get;}

        /// <summary>
        /// 文字列を取得します。
        /// </summary>
        string Text{get;}

        /// <summary>
        /// 指定した位置の文字列を取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        string this[int index]{get;}
    }
}
