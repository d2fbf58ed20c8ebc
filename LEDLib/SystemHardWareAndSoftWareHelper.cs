/*
 * The computer's details as text, one item a line, for the about window: operating system,
 * machine, user, processors, memory of the program, runtime and screen.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace LEDLib
{
    public static class SystemHardWareAndSoftWareHelper
    {
        public static string GetSystemInfomation()
        {
            StringBuilder info = new StringBuilder();
            info.AppendLine("OS: " + Environment.OSVersion + (Environment.Is64BitOperatingSystem ? " (64-bit)" : " (32-bit)"));
            info.AppendLine("Computer: " + Environment.MachineName);
            info.AppendLine("User: " + Environment.UserName);
            info.AppendLine("Processors: " + Environment.ProcessorCount);
            info.AppendLine("Memory in use: " + (System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 >> 20) + " MB");
            info.AppendLine("Runtime: " + Environment.Version + (Type.GetType("Mono.Runtime") != null ? " (Mono)" : ""));
            Screen screen = Screen.PrimaryScreen;
            if (screen != null)
            {
                info.AppendLine("Screen: " + screen.Bounds.Width + "x" + screen.Bounds.Height + ", " + screen.BitsPerPixel + " bits");
            }
            return info.ToString();
        }
    }
}
