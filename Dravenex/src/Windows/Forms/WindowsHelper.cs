/*
 * Works out once, on first use of the class, whether Windows is a Server Core installation by
 * reading the InstallationType registry value, and keeps the answer in a read-only flag.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dravenex.Windows.Forms
{
    public static class WindowsHelper
    {
        /// <summary>
        /// Assigned only in the static constructor; false off Windows NT or when the registry
        /// lookup fails.
        /// </summary>
        public static readonly bool IsWindowsServerCore;

        static WindowsHelper()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    using (var hklmWindowsNT = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion"))
                    {
                        // Server Core installs have a value in the registry like:
                        // HKLM:\SOFTWARE\Microsoft\Windows NT\CurrentVersion\InstallationType     Server Core
                        if (String.Equals(hklmWindowsNT.GetValue("InstallationType") as string, "Server Core", StringComparison.OrdinalIgnoreCase))
                        {
                            IsWindowsServerCore = true;
                        }
                        else
                        {
                            IsWindowsServerCore = false;
                        }
                    }
                }
                catch
                {
                    // If the key is missing, the handle is null and the GetValue call throws and
                    // lands here, so the flag becomes false instead of the type failing to
                    // initialize.
                    IsWindowsServerCore = false;
                }
            }
            else
            {
                IsWindowsServerCore = false;
            }
        }
    }
}
