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
        /// The copy keeps Id and KeyCode and gets its own copy of the Parametres list.
        /// </summary>
        public object Clone() { return new ExecuteCommandWithIdArgs(Id, KeyCode) { Parametres = new List<byte>(Parametres) }; }
    }
}
