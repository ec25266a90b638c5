/*
 * Reports whether the DTMSetup version recorded machine-wide is above the given one; a missing key
 * reads as 0.0.
 */
namespace DTMSetup.Registry
{
    using System;
    using Microsoft.Win32;

    public static class RegistryHelper
    {
        public static bool NewVersionAlreadyInstalled(Version version)
        {
            return new Version((string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DTMSetup", "Version", null) ?? "0.0") > version;
        }
    }
}
