/*
 * Appends one folder, given as the first command-line argument, to the machine-wide Path in the
 * registry, then tells running programs the environment changed. Main only checks that an argument
 * exists and echoes it before SetEnvironmentPath reads, extends, writes back and broadcasts.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ResetPath
{
    class Program
    {
        public static string RegKey = @"\System\CurrentControlSet\Control\SessionManager\Environment";

        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Geen parameters ontvangen");
                return;
            }
            else
            {
                Console.WriteLine(args[0].ToString());
                SetEnvironmentPath(args[0].ToString());

            }
        }


        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessageTimeout(IntPtr hWnd,
           uint Msg, UIntPtr wParam, string lParam, SendMessageTimeoutFlags fuFlags,
           uint uTimeout, out UIntPtr lpdwResult);

        public enum SendMessageTimeoutFlags : uint
        {
            SMTO_NORMAL = 0,
            SMTO_BLOCK = 1,
            SMTO_ABORTIFHUNG = 2,
            SMTO_NOTIMEOUTIFNOTHUNG = 8
        }

        private static void SetEnvironmentPath(string NewFolderForPath)
        {
            // Reading without expanding keeps %VAR% references intact through the rewrite below.
            string strOldValue = (string)Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Session Manager\Environment").GetValue("Path", true, RegistryValueOptions.DoNotExpandEnvironmentNames);
            // Matching is exact and case-sensitive per semicolon-separated entry: Path "C:\A;C:\B"
            // with argument "C:\B" gives 1, so nothing is written.
            int intPos = Array.IndexOf(strOldValue.Split(';'), NewFolderForPath);

            if (intPos == -1) // kan gebruikt worden
            {
                strOldValue = strOldValue + ";" + NewFolderForPath;

                // ExpandString keeps the preserved %VAR% references expandable.
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Session Manager\Environment", "Path", strOldValue, RegistryValueKind.ExpandString);

                IntPtr HWND_BROADCAST = (IntPtr)0xFFFF;
                const uint WM_SETTINGCHANGE = 0x1A;
                UIntPtr result;
                // The "Environment" string tells top-level windows to reload environment settings;
                // each window gets up to 10000 ms.
                SendMessageTimeout(HWND_BROADCAST, WM_SETTINGCHANGE, (UIntPtr)0, "Environment", SendMessageTimeoutFlags.SMTO_NORMAL, 10000, out result);

            }
        }
    }
}
