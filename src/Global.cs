using System;
using System.IO;
using System.Reflection;

namespace I_7565_HS2_Utility
{
    public static class Global
    {
        // The module name that saved configuration and filter files carry.
        public const string DeviceName = "I_7565_HS2";
    }

    public static class AppPaths
    {
        // The program's folder, with a trailing separator.
        public static readonly string Path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar;
    }
}
