/*
 * Adds a Close method to the host service contract for watcher services.
 */
namespace Produire
{
	/// <summary>
	/// ホストを継続的に観察するサービスのクラスが実装すべきインターフェイスを表します。
	/// </summary>
	public interface IRdrHostWatcherService : IRdrHostService
	{
		void Close();
	}
}
