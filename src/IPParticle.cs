using System.Collections.Generic;

namespace Produire
{   
    /// <summary>
    /// 助詞 - 値の数や性質を制限しない助詞クラスを表します。
    /// </summary>
    public interface IPParticle
    {
		/// <summary>
		/// 引数で指定した値が、この助詞に含まれるかを返します。
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		bool Contains(string value);

		/// <summary>
		/// 引数に指定した助詞が、同じかおおまかに含まれているかを返します。
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		bool Contains(IPParticle key);
		
		/// <summary>
		/// 値、値が含まれていない場合は、そのクラスが持つ名前を格納します。
		/// </summary>
		/// <param name="list"></param>
		void AddNamesTo(List<string> list);
		
        /// <summary>
        /// 助詞の文字列を表します。
        /// </summary>
        string Text{get;}
    }
}
