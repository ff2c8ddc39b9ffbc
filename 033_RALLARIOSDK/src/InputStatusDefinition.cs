/*
 * Decodes the two status bytes of one input into an AD reading and tamper, logical and physical
 * states. All of these are fixed at construction and exposed only through getters. The byte-array
 * constructor does the whole decoding, while the parameterless one leaves AD at 0 and each enum at
 * its zero value.
 */
using System;
using System.ComponentModel;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Input status definition. 
    /// </summary>
    public class InputStatusDefinition : TypeConverter // ComponentModel
    {
        /// <summary>
        /// AD value.
        /// </summary>
        public ushort ADValue { get { return _adValue; } }
        private ushort _adValue = 0;

        /// <summary>
        /// Physical state.
        /// </summary>
        public InputPhysicalStatus PhysicalStatus { get { return _physicalStatus; } }
        private InputPhysicalStatus _physicalStatus;

        /// <summary>
        /// Tamper state.
        /// </summary>
        public InputTamperStatus TamperStatus { get { return _tamperStatus; } }
        private InputTamperStatus _tamperStatus;

        /// <summary>
        /// Logical state.
        /// </summary>
        public IOLogicalStatus LogicalStatus { get { return _logicalStatus; } }
        private IOLogicalStatus _logicalStatus;

        public InputStatusDefinition() : base()
        {

        }

        /// <summary>
        /// State of all inputs. Constructor.
        /// </summary>
        /// <param name="value">Bytes (2) describing the state of the input.</param>
        public InputStatusDefinition(byte[] value) : this()
        {
            try
            {
                // The AD value is 12 bits, with the low nibble of the second byte as the high
                // part. For example, bytes 0x34 and 0x1A give 0xA * 0x100 + 0x34 = 0xA34 = 2612.
                // The array needs at least two bytes or indexing throws.
                _adValue = (ushort)(((value[1] & 0x0F) * 0x100) + value[0]); // AD

                // Bit 0x10 of the second byte is the tamper flag and bit 0x20 the logical flag;
                // each maps to enum value 1 when set and 0 when clear.
                _tamperStatus = (InputTamperStatus)(((value[1] & 0x10) == 0x10) ? 1 : 0); // Tamper.

                _logicalStatus = (IOLogicalStatus)(((value[1] & 0x20) == 0x20) ? 1 : 0); // Logic.

                // The top two bits select the physical state. The four cases cover every result of
                // value[1] & 0xC0, so the field is always assigned; for example, 0x1A & 0xC0 = 0
                // gives Open.
                switch (value[1] & 0xc0) // Physics.
                {
                    case 0x00:
                        {
                            _physicalStatus = InputPhysicalStatus.Open;
                            break;
                        }

                    case 0x40:
                        {
                            _physicalStatus = InputPhysicalStatus.Off;
                            break;
                        }

                    case 0x80:
                        {
                            _physicalStatus = InputPhysicalStatus.On;
                            break;
                        }

                    case 0xc0:
                        {
                            _physicalStatus = InputPhysicalStatus.Short;
                            break;
                        }
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Get string.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return string.Format("Logical status: {0}; Tamper status: {1}; Physical status: {2}; AD Value: {3}", _logicalStatus, _tamperStatus, _physicalStatus, _adValue);
        }
    }
}
