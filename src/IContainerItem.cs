/*
 * Contract for hidden Produire classes that expose a read-only name.
 */
namespace Produire
{
	[非表示]
	public interface IContainerItem:IProduireClass
	{
		string Name
		{
			get;
		}
	}
}
