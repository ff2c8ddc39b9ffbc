using System;
using System.ComponentModel;

namespace RALLARIO.SDK
{
    /// <summary>
    /// LED color definition.
    /// </summary>
    public class LEDColorDefinition : TypeConverter // ComponentModel
    {
        /// <summary>
        /// Red level.
        /// </summary>
        public byte Red { get { return _red; } set { _red = value; } }
        private byte _red = 0x00;

        /// <summary>
        /// Green level.
        /// </summary>
        public byte Green { get { return _green; } set { _green = value; } }
        private byte _green = 0x00;

        /// <summary>
        /// Blue level.
        /// </summary>
        public byte Blue { get { return _blue; } set { _blue = value; } }
        private byte _blue = 0x00;

        /// <summary>
        /// Brightness level.
        /// </summary>
        public byte Brightness { get { return _brightness; } set { _brightness = value; } }
        private byte _brightness = 0x00;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LEDColorDefinition() : base()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="red">Red level.</param>
        /// <param name="green">Green level.</param>
        /// <param name="blue">Blue level.</param>
        /// <param name="brightness">Brightness level.</param>
        public LEDColorDefinition(byte red, byte green, byte blue, byte brightness) : this()
        {
            _red = red;
            _green = green;
            _blue = blue;
            _brightness = brightness;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Data.</param>
        /// <param name="startIndex">Index.</param>
        public LEDColorDefinition(byte[] value, int startIndex) : this()
        {
            try
            {
                _red = value[startIndex];
                _green = value[startIndex + 1];
                _blue = value[startIndex + 2];
                _brightness = value[startIndex + 3];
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
            return string.Format("Red: {0}; Green: {1}; Blue: {2}; Brightness: {3}", _red, _green, _blue, _brightness);
        }
    }
}
