/*
 * Exception carrying a numeric error code and optional arguments. The message-only constructor
 * sets code 900. The code-and-arguments constructors build a generic message from the number, so
 * 12 gives エラーが発生しました。(12), and a PErrors value is cast to int first. Constructors taking an inner
 * exception leave the code 0 and Argument null.
 */
using System;

namespace Produire
{
	/// <summary>
	/// プロデールの無効メソッドが呼ばれた場合の呼び出し用の例外
	/// </summary>
	public class ProduireException : Exception
	{
		protected int errorNumber;
		protected object[] arguments;
		public ProduireException(string message)
			: this(message, 900)
		{
		}
		public ProduireException(string message, int errorNumber)
			: base(message)
		{
			this.errorNumber = errorNumber;
		}
		public ProduireException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		public ProduireException(Exception innerException)
			: base(innerException.Message, innerException)
		{
		}
		public ProduireException(PErrors errorNumber, params object[] arguments)
			: this((int)errorNumber, arguments)
		{ }
		public ProduireException(int errorNumber, params object[] arguments)
			: base("エラーが発生しました。(" + errorNumber + ")")
		{
			this.errorNumber = errorNumber;
			this.arguments = arguments;
		}

		public object[] Argument { get { return this.arguments; } }

		public int ErrorNumber { get { return this.errorNumber; } }
	}
}
