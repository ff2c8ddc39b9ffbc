using System;
using System.Linq;
using System.Text;

namespace RALLARIO.SDK
{
	/// <summary>
	/// DiagnosticData Firmware configuration component.
	/// </summary>
	public class DiagnosticData : ConfigurationComponent
	{
		/// <summary>
		/// Gets Tamper value.
		/// </summary>
		public InputStatusDefinition Tamper
		{
			get
			{
				// Elements are addressed by position, so the order added in the constructor must
				// not change. Each reading is null until its element is defined, such as by a
				// successful read.
				if (Elements[0].IsDefined)
                    return new InputStatusDefinition(Elements[0].GetBytes().ToArray());
				else
					return null;
			}
		}
		/// <summary>
		/// Gets Input 1 value.
		/// </summary>
		public InputStatusDefinition Input1
		{
			get
			{
				if (Elements[1].IsDefined)
                    return new InputStatusDefinition(Elements[1].GetBytes().ToArray());
				else
					return null;
			}
		}
		/// <summary>
		/// Gets Input 2 value.
		/// </summary>
		public InputStatusDefinition Input2
		{
			get
			{
				if (Elements[2].IsDefined)
                    return new InputStatusDefinition(Elements[2].GetBytes().ToArray());
				else
					return null;
			}
		}
		/// <summary>
		/// Gets Output 1 value.
		/// </summary>
		public OutputStatusDefinition Output1
		{
			get
			{
				if (Elements[3].IsDefined)
                    return new OutputStatusDefinition(Elements[3].GetBytes().ToArray());
				else
					return null;
			}
		}
		/// <summary>
		/// Gets Keypad Last Key value.
		/// </summary>
		public byte? KeypadLastKey
		{
			get
			{
				// One-byte element, so only the first byte is meaningful.
				if (Elements[4].IsDefined)
					return Elements[4].GetBytes()[0];
				else
					return null;
			}
		}
		/// <summary>
		/// Gets Keypad Current Key value.
		/// </summary>
		public byte? KeypadCurrentKey
		{
			get
			{
				if (Elements[5].IsDefined)
					return Elements[5].GetBytes()[0];
				else
					return null;
			}
		}
		/// <summary>
		/// Gets Power Voltage value.
		/// </summary>
		public float? PowerVoltage
		{
			get
			{
				// Raw value is little-endian, low byte first. Example: [0x10, 0x04] gives 1040,
				// and 1040 / 112.86 + 0.3 ≈ 9.51 V.
				if (Elements[6].IsDefined)                  // Power supply voltage = (ana_rv1_0 * 256 + ana_rv0_0) / 112.86 + 0.3
					return (float)((Elements[6].GetBytes()[1] * 256) + Elements[6].GetBytes()[0]) / 112.86f + 0.3f;
				else
					return null;
			}
		}
		/// <summary>
		/// Gets 125Khz Antenna Voltage value.
		/// </summary>
		public float? Antenna125kHzVoltage
		{
			get
			{
				// Little-endian raw divided by 13. Example: [0x04, 0x01] gives 260, so 20.0 V.
				if (Elements[7].IsDefined)
					return (float)((Elements[7].GetBytes()[1] * 256) + Elements[7].GetBytes()[0]) / 13;
				else
					return null;
			}
		}
		/// <summary>
		/// Gets CPU Temperature value.
		/// </summary>
		public short? CpuTemperature
		{
			get
			{
				// BitConverter uses host byte order, so this reads low byte first on little-endian
				// hosts. Example: [0xE7, 0xFF] gives -25.
				if (Elements[8].IsDefined)
                    return BitConverter.ToInt16(Elements[8].GetBytes().ToArray(), 0);
				else
					return null;
			}
		}
		/// <summary>
		/// Gets Tamper Threshold value.
		/// </summary>
		public ushort? TamperThreshold
		{
			get
			{
				// Only the low four bits of the high byte count, so the range is 0–4095. Example:
				// [0x34, 0xF2] gives 0x234 = 564.
				if (Elements[9].IsDefined)
					return (ushort)((Elements[9].GetBytes()[1] & 0x0F) * 256 + Elements[9].GetBytes()[0]);
				else
					return null;
			}
		}
		/// <summary>
		/// Number of diagnostic elements
		/// </summary>
		public static int DIAGNOSTIC_ELEMENTS_COUNT = 10;
		/// <summary>
		/// Initializes a new instance of the <see cref="DiagnosticData"/> class.
		/// </summary>
		public DiagnosticData() : base()
		{
			// Index is the byte offset in the diagnostic block. The offsets run contiguously from
			// 0 to 17 given each length, and every element starts undefined with FF placeholders.
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 0, 2, "Tamper 1", new byte[] { 0xFF, 0xFF }, false));
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 2, 2, "Input 1", new byte[] { 0xFF, 0xFF }, false));
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 4, 2, "Input 2", new byte[] { 0xFF, 0xFF }, false));
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 6, 2, "Output 1", new byte[] { 0xFF, 0xFF }, false));
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 8, 1, "Keypad last key", new byte[] { 0xFF }, false));
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 9, 1, "Keypad current key", new byte[] { 0xFF }, false));
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 10, 2, "Power voltage", new byte[] { 0xFF, 0xFF }, false));
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 12, 2, "125 kHz antenna voltage", new byte[] { 0xFF, 0xFF }, false));
			Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 14, 2, "CPU temperature", new byte[] { 0xFF, 0xFF }, false));
            // Only this element carries a minimum firmware version. All the others keep MinValue.
            Elements.Add(new ConfigurationElement(DataType.DiagnosticData, 16, 2, "Tamper threshold", new byte[] { 0xFF, 0xFF }, false, new FirmwareVersion(1, 0, 2400)));
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="DiagnosticData"/> class with compatibility firmware version.
		/// </summary>
		/// <param name="compatibilityFirmwareVersion">Firmware version for compatibility.</param>
		public DiagnosticData(FirmwareVersion compatibilityFirmwareVersion) : this()
		{
			// Null keeps the base class default.
			if (compatibilityFirmwareVersion != null)
			{
				CompatibilityFirmwareVersion = compatibilityFirmwareVersion;
			}
		}
		/// <summary>
		/// Returns DiagnosticData in string format.
		/// </summary>
		/// <returns>Diagnostic data in string format.</returns>
		public override string ToString()
		{
			try
			{
				var result = "DIAGNOSTIC DATA:" + Environment.NewLine;
				result += string.Format("Tamper 1: {0}{1}", Tamper, Environment.NewLine);
				result += string.Format("Input 1: {0}{1}", Input1, Environment.NewLine);
				result += string.Format("Input 2: {0}{1}", Input2, Environment.NewLine);
				result += string.Format("Output 1: {0}{1}", Output1, Environment.NewLine);
				result += string.Format("Keypad last key: {0}{1}", KeypadLastKey, Environment.NewLine);
				result += string.Format("Keypad current key: {0}{1}", KeypadCurrentKey, Environment.NewLine);
				// An undefined reading prints as an empty value, but the " V" unit is still
				// appended.
				result += "Power voltage: " + PowerVoltage?.ToString("0.00") + " V" + Environment.NewLine;
				result += "125 kHz antenna voltage: " + Antenna125kHzVoltage?.ToString("0.00") + " V" + Environment.NewLine;
				result += string.Format("CPU temperature: {0} °C{1}", CpuTemperature, Environment.NewLine);
                result += string.Format("Tamper threshold: {0}{1}", TamperThreshold, Environment.NewLine);
				return result;
			}
			catch
			{
				throw;
			}
		}
	}
}
