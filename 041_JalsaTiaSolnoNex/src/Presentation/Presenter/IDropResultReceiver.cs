/*
 * Receives the boolean outcome of a drop through a single callback.
 */
namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	public interface IDropResultReceiver
	{
		void OnReceiveResult(bool result);
	}
}
