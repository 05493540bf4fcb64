using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace ResetPath.Tests
{
    public class ProgramTests
    {
        const string Key = @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Session Manager\Environment";

        public ProgramTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "ResetPath.Tests"));
            Registry.SetValue(Key, "Path", @"C:\Windows");
        }

        static string Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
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
            Assert.Equal(@"C:\Tools", Run(@"C:\Tools"));
            Assert.Equal(@"D:\Bin", Run(@"D:\Bin"));
            Assert.Equal(@"C:\Tools", Run(@"C:\Tools"));
            Assert.Equal(@"C:\Windows;C:\Tools;D:\Bin", Registry.GetValue(Key, "Path", null));
        }
    }
}
