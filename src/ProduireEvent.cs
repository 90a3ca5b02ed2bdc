/*
 * Handler signature for Produire events, taking the sender and ProduireEventArgs.
 */
namespace Produire
{
	public delegate void ProduireEventHandler(object sender, ProduireEventArgs e);
}
