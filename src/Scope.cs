using System.IO;

namespace Produire
{
	/// <summary>
	/// This is the execution context given to extension code. Permission checks go through Demand,
	/// which throws a security exception when the required right is missing.
	/// </summary>
	public interface IScope
	{
		/// <summary>
		/// オブジェクトを生成します。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="名前"></param>
		/// <returns></returns>
		T CreateObject<T>(PVariableName 名前) where T : IProduireClass;

		/// <summary>
		/// オブジェクトを取得します。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		T GetStaticObject<T>() where T : IProduireClass;

		/// <summary>
		/// 動作に必要な場合に呼び出された動作が基で処理が実行されているかを検証します。
		/// 必要な権限を持たずに処理が実行されている場合はセキュリティ例外を発生します。
		/// </summary>
		void Demand(RequireActions requireAction);

		/// <summary>
		/// ファイシステムへのアクセスを要求します。 
		/// </summary>
		/// <param name="path"></param>
		/// <param name="access"></param>
		void Demand(string path, FileAccess access);

		/// <summary>
		/// スコープを作成したホストを参照します。
		/// </summary>
		IProduireHost Host {
			get;
		}
	}

	[非表示]
	public interface ISetHost
	{
		/// <summary>
		/// Lets the creating host attach itself before the object is used.
		/// </summary>
		void SetHost(IProduireHost host);
	}
}
