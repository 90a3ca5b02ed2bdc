/*
 * Callable that runs within a scope; each call picks its result type.
 */
namespace Produire
{
	public interface IProduireDelegate
	{
		T Invoke<T>(IScope scope, params object[] parameters);
	}
}
