/*
 * Protocol choice stored as Int32: PointToPoint 0, Network 1.
 */
namespace RALLARIO.SDK
{
    public enum Protocol : System.Int32
    {
        PointToPoint,

        Network
    }
}
