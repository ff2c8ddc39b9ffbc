/*
 * Links an area to a system and a function, with output behaviour and an enabled state kept as
 * bits in two integers. Both bool properties read and write single bits, so the raw OutputStatus
 * and Flags values and their bool views always stay in step.
 */
using System;

namespace VallaFen.Core
{
    public class AreaPresenceFunction
    {
        public int IdAreaPresenceFunction { get; set; }
        public int Id_Area { get; set; }
        public int Id_System { get; set; }
        public int Id_Function { get; set; }
        public int OutputStatus { get; set; }

        /// <summary>
        /// Bit 0x01 of OutputStatus; other bits are left untouched when this is set or cleared.
        /// </summary>
        public bool Output1OnWhenEmpty { get { return (OutputStatus & 0x01) == 0x01; } set { if (Output1OnWhenEmpty != value) { if (value) OutputStatus |= 0x01; else OutputStatus &= ~0x01; } } }

        public string Note { get; set; } = String.Empty;

        public int Flags { get; set; }

        /// <summary>
        /// Bit 0x02 of Flags. For example, Flags = 0x01 gives false, and setting true makes it
        /// 0x03.
        /// </summary>
        public bool Enabled { get { return (Flags & 0x02) == 0x02; } set { if (Enabled != value) { if (value) Flags |= 0x02; else Flags &= ~0x02; } } }



        public AreaPresenceFunction() { }
        public AreaPresenceFunction(int idAreaPresenceFunction, int id_Area, int id_System, int id_Function, int outputStatus, string note, int flags) : this()
        {
            IdAreaPresenceFunction = idAreaPresenceFunction;
            Id_Area = id_Area;
            Id_System = id_System;
            Id_Function = id_Function;
            OutputStatus = outputStatus;
            Note = note;
            Flags = flags;
        }



    }
}
