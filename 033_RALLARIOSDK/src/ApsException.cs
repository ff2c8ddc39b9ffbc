/*
 * SDK exception with a no-message and a message constructor, plus a delegate type for exception
 * handlers.
 */
using System;

namespace RALLARIO.SDK
{
    [Serializable]
    public class ApsException : ApplicationException
    {
        public delegate void ExceptionEventHandler(object sender, Exception apsException);

        public ApsException()
        {
        }


        public ApsException(string message)
            : base(message)
        {
        }
    }
}
