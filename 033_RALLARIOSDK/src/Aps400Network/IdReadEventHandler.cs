/*
 * Signature for handlers that receive the sender and an IdReadEventArgs.
 */
namespace RALLARIO.SDK.Aps400Network
{
    public delegate void IdReadEventHandler(object sender, IdReadEventArgs e);
}
