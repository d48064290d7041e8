// Stands in for the framework's EnvironmentInformation (the device and app facts put in the
// support mail and on the help pages), read from this machine.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AEMobile.Android.GameFramework
{
    public static class EnvironmentInformation
    {
        public static string OSVersion
        {
            get { return RuntimeInformation.OSDescription; }
        }

        public static string DeviceId
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }

        public static string AppVersion
        {
            get { return (AEGame.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly()).GetName().Version.ToString(); }
        }

        public static string DeviceName
        {
            get { return Environment.MachineName; }
        }
    }
}
