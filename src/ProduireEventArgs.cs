/*
 * Base event data types for Produire events. The generic form wraps an existing EventArgs of type
 * T in the protected field e for subclasses to read. ProduireParamsEventArgs carries named values
 * in the dictionary it is given, kept as the same object, so later changes by the caller show
 * through.
 */
using System;
using System.Collections.Generic;

namespace Produire
{
    /// <summary>
    /// プロデールのイベントで使用されるイベントデータクラスの基本クラスです。
    /// </summary>
    public abstract class ProduireEventArgs : EventArgs
    {
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        protected ProduireEventArgs()
            : base()
        {
        }
    }
    /// <summary>
    /// プロデールのイベントで使用されるイベントデータクラスの基本クラスです。
    /// </summary>
    [非表示]
	public abstract class ProduireEventArgs<T> : ProduireEventArgs, IProduireClass
		where T : EventArgs
	{
		protected T e;
		/// <summary>
		/// このクラスのインスタンスを初期化します。
		/// </summary>
		protected ProduireEventArgs(T e)
		{
			this.e = e;
		}
	}
	/// <summary>
	/// パラメータの内容をイベントデータとして表現する。
	/// </summary>
	public class ProduireParamsEventArgs : ProduireEventArgs
	{
		public readonly Dictionary<string, object> Values;
		public ProduireParamsEventArgs(Dictionary<string, object> values)
		{
			this.Values = values;
		}
	}
}
