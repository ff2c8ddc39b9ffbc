/*
 * Reports which operating system the process runs on by asking the runtime, testing Windows, then
 * macOS, then Linux, and returning a platform named Unknown when none match.
 */
using System.Runtime.InteropServices;

namespace RALLARIO.SDK
{
    public class SystemHelpers
    {
        public static OSPlatform CurrentOSPlatform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    return OSPlatform.Windows;
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                    return OSPlatform.OSX;
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    return OSPlatform.Linux;
                else
                    return OSPlatform.Create("Unknown");
            }
        }
    }
}
