/*
 * Signature for handlers that receive AsyncRequestEventArgs from a sender.
 */
namespace RALLARIO.SDK
{
    public delegate void AsyncRequestEventHandler(object sender, AsyncRequestEventArgs e);
}
