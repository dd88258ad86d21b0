using System;
using System.IO;

namespace I_7565_HS2_Utility
{
    /// <summary>
    /// Reads the INI files the program writes: [Section] lines followed by Key=Value lines.
    /// </summary>
    public class IniFiles
    {
        private readonly string[] lines;

        public IniFiles(string file)
        {
            lines = File.ReadAllLines(file);
        }

        /// <summary>
        /// Returns the value of key in section, or def when either is missing. Names are matched
        /// without regard to case.
        /// </summary>
        public string ReadString(string section, string key, string def)
        {
            bool inSection = false;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(eq + 1).Trim();
                }
            }
            return def;
        }
    }
}
