/*
 * Builds a readable English message for each application return code, always ending with the
 * numeric exit code. Message makes the exit-code suffix first, then picks a phrase by code and
 * puts it in front of that suffix. Some codes can take one extra argument, such as a file name, a
 * port name or a device list, which is quoted into the phrase. Without that argument, those codes
 * fall back to a generic wording. Any code that has no case of its own is shown by its enum name.
 */
namespace RALLARIO.SDK
{
    /// <summary>
    /// The apsctl Application Return Code
    /// </summary>
    public static class ApplicationReturnCodeMessage
    {
        /// <summary>
        /// Converts Application Return Code to localized messages
        /// </summary>
        /// <param name="applicationReturnCode">Application Return Code</param>
        /// <param name="args">Additional Message Parameters</param>
        /// <returns>Localized Message</returns>
        public static string Message(ApplicationReturnCode applicationReturnCode, params object[] args)
        {
            // The suffix holds the enum's integer value, so a message reads like Device not found
            // (ExitCode = n). Every branch below puts its text in front of this suffix.
            string result = string.Format(" (ExitCode = {0}).", (int)applicationReturnCode);
            switch (applicationReturnCode)
            {
                case ApplicationReturnCode.OK:
                    result = "Successfully finished" + result;
                    break;

                case ApplicationReturnCode.GeneralError:
                    result = "General error" + result;
                    break;

                case ApplicationReturnCode.UnsupportedOperatingSystem:
                    // Only args[0] is ever used and any further arguments are ignored. With no
                    // arguments the generic wording is used, so callers may leave args empty.
                    if (args.Length > 0u)
                    {
                        result = string.Format("Unsupported operating system \"{0}\"", args[0]) + result;
                    }
                    else
                    {
                        result = "Unsupported operating system" + result;
                    }
                    break;

                case ApplicationReturnCode.FileNotFound:
                    if (args.Length > 0u)
                    {
                        // With args[0] set to "fw.bin", this gives File "fw.bin" not found
                        // (ExitCode = n).
                        result = string.Format("File \"{0}\" not found", args[0]) + result;
                    }
                    else
                    {
                        result = "File not found" + result;
                    }
                    break;

                case ApplicationReturnCode.ArgumentsInvalidFormat:
                    result = "Invalid arguments format" + result;
                    break;

                case ApplicationReturnCode.ArgumentMissingCommand:
                    result = "\"Command\" argument missing" + result;
                    break;

                case ApplicationReturnCode.ArgumentMissingCOMPort:
                    result = "\"COMPort\" argument missing." + result;
                    break;

                case ApplicationReturnCode.ArgumentMissingInputFile:
                    result = "\"InputFile\" argument missing" + result;
                    break;

                case ApplicationReturnCode.UnknownCommand:
                    if (args.Length > 0u)
                    {
                        result = string.Format("Unknown command \"{0}\"", args[0]) + result;
                    }
                    else
                    {
                        result = "Unknown command" + result;
                    }
                    break;

                case ApplicationReturnCode.DeviceCommunicationPortNotFound:
                    if (args.Length > 0u)
                    {
                        result = string.Format("COM port \"{0}\" not found", args[0]) + result;
                    }
                    else
                    {
                        result = "COM port not found" + result;
                    }
                    break;

                case ApplicationReturnCode.DeviceCannotConnect:
                    result = "Cannot connect device" + result;
                    break;

                case ApplicationReturnCode.DeviceFirmwareUploadFailed:
                    result = "Firmware upload failed" + result;
                    break;

                case ApplicationReturnCode.DeviceSearchTimedOut:
                    result = "Device search timed out" + result;
                    break;

                case ApplicationReturnCode.DeviceSearchAmbiguous:
                    if (args.Length > 0u)
                    {
                        // args[0] is inserted as given, so the caller decides how the list of
                        // found devices is formatted.
                        result = string.Format("More than one device found: {0}", args[0]) + result;
                    }
                    else
                    {
                        result = "More than one device found" + result;
                    }
                    break;

                case ApplicationReturnCode.DeviceSearchNotFound:
                    result = "Device not found" + result;
                    break;

                default:
                    // Interpolating the enum gives its member name, or just the number for a value
                    // that is not defined in the enum, so every code still yields a message.
                    result = $"{applicationReturnCode}" + result;
                    break;
            }
            return result;
        }
    }
}
