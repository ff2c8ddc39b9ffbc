using System;
using System.ComponentModel;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Output status definition, laid out like the input status (InputStatusDefinition).
    /// </summary>
    public class OutputStatusDefinition : TypeConverter
    {
        public OutputPhysicalStatus PhysicalStatus { get; }
        public OutputOverloadStatus OverloadStatus { get; }
        public IOLogicalStatus LogicalStatus { get; }

        public OutputStatusDefinition() : base()
        {
        }

        /// <summary>
        /// Bit 5 of byte 1 is the logical state and its two top bits the physical state.
        /// </summary>
        /// <param name="value">Bytes (2) describing the state of the output.</param>
        public OutputStatusDefinition(byte[] value) : this()
        {
            LogicalStatus = (IOLogicalStatus)(((value[1] & 0x20) == 0x20) ? 1 : 0);
            switch (value[1] & 0xc0)
            {
                case 0x00:
                    PhysicalStatus = OutputPhysicalStatus.Off;
                    break;
                case 0xc0:
                    PhysicalStatus = OutputPhysicalStatus.Overload;
                    break;
                default:
                    PhysicalStatus = OutputPhysicalStatus.On;
                    break;
            }
            OverloadStatus = PhysicalStatus == OutputPhysicalStatus.Overload ? OutputOverloadStatus.Overload : OutputOverloadStatus.OK;
        }

        public override string ToString()
        {
            return string.Format("Logical status: {0}; Physical status: {1}; Overload status: {2}", LogicalStatus, PhysicalStatus, OverloadStatus);
        }
    }
}
