using System;
using System.Collections.Generic;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class ExecuteCommandWithIdArgs : ICloneable
    {
        public ulong Id {get;set;} = 0;
        public byte KeyCode {get;set;} = 0;
        /// <summary>
        /// Public mutable field; callers add parameter bytes directly.
        /// </summary>
        public List<byte> Parametres = new List<byte>();

        public ExecuteCommandWithIdArgs()
        {
        }

        public ExecuteCommandWithIdArgs(ulong id, byte keyCode)
        {
            this.Id = id;
            this.KeyCode = keyCode;
        }

        /// <summary>
        /// The copy keeps Id and KeyCode but starts with an empty Parametres list, so parameters
        /// are never carried over.
        /// </summary>
        public object Clone() { return new ExecuteCommandWithIdArgs(Id, KeyCode); }
    }
}
