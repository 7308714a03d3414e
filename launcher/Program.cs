/*
 * LeoAutoCpuSpeed.exe, which the LeoAutoCpuSpeed.lnk shortcut in the Startup folder starts at boot:
 * it reads the AutoPerformanceLevel that MainForm's "Apply speed at boot" stored, disables
 * autoscaling and applies that performance level.
 */
using System;
using Microsoft.Win32;

namespace LeoClockGui
{
    static class Program
    {
        static int Main()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\LeoCpuSpeed");
            object level = key == null ? null : key.GetValue("AutoPerformanceLevel");
            if (!(level is int))
            {
                return Fail("No AutoPerformanceLevel is stored under HKLM\\Software\\LeoCpuSpeed.");
            }

            if (!NativeMethods.Initialize())
            {
                return Fail("Could not initialize the LeoClockLib.dll library.");
            }

            try
            {
                if (!NativeMethods.DisableFrequencyScaling())
                {
                    return Fail("Error disabling frequency scaling!");
                }

                if (!NativeMethods.SetPerformanceLevel((uint)(int)level))
                {
                    return Fail("Error setting performance level " + level);
                }

                return 0;
            }
            finally
            {
                NativeMethods.Deinitialize();
            }
        }

        static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }
    }
}
