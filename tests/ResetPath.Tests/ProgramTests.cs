/*
 * Tests ResetPath.exe by running it in-process against a seeded machine Path value, then checking
 * its console output and the registry afterwards.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace ResetPath.Tests
{
    public class ProgramTests
    {
        const string Key = @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Session Manager\Environment";

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with Path set to the
        /// unexpanded %SystemRoot%, in a Mono registry under the temp directory.
        /// </summary>
        public ProgramTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "ResetPath.Tests"));
            Environment.SetEnvironmentVariable("SystemRoot", @"C:\Windows");
            Registry.SetValue(Key, "Path", "%SystemRoot%", RegistryValueKind.ExpandString);
        }

        static string Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            // Runs the program in this process, so it sees the environment variables set above.
            AppDomain.CurrentDomain.ExecuteAssembly("ResetPath.exe", args);
            return output.ToString().Trim();
        }

        [Fact]
        public void NoArgumentPrintsMessageAndLeavesPath()
        {
            Assert.Equal("Geen parameters ontvangen", Run());
            Assert.Equal(@"C:\Windows", Registry.GetValue(Key, "Path", null));
        }

        [Fact]
        public void FolderIsAppendedOnce()
        {
            Assert.Equal(@"C:\Tools2", Run(@"C:\Tools2"));
            Assert.Equal(@"C:\Tools", Run(@"C:\Tools"));
            Assert.Equal(@"C:\Tools", Run(@"C:\Tools"));
            Assert.Equal(@"C:\Windows;C:\Tools2;C:\Tools", Registry.GetValue(Key, "Path", null));
            // Substring(19) drops the "HKEY_LOCAL_MACHINE\" prefix, and reading without expansion
            // shows the %SystemRoot% entry is kept unexpanded after appending.
            Assert.Equal(@"%SystemRoot%;C:\Tools2;C:\Tools", Registry.LocalMachine.OpenSubKey(Key.Substring(19)).GetValue("Path", null, RegistryValueOptions.DoNotExpandEnvironmentNames));
        }
    }
}
