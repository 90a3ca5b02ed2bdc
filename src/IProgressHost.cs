/*
 * Receives progress as a current count out of a total, with a description.
 */
namespace Produire
{
	/// <summary>
	/// 進行状況表示のために実装することが奨励されます。作業の分化は避けてください。
	/// </summary>
	public interface IProgressHost
	{
		void Process(int current, int total, string description);
	}
}
