/*
 * Marks a message as a request (0) or a response (1).
 */
namespace RALLARIO.SDK
{
    public enum Direction
    {
        Request = 0,
        Response = 1,
    }
}
