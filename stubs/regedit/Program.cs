// Stand-in for Windows' regedit.exe: "regedit /s FILE" imports FILE into the current user's registry.
// It reads only what the project's .reg files hold: the header, [HKEY_CURRENT_USER\...] sections
// and "name"=dword:XXXXXXXX values.
using System;
using System.IO;
using Microsoft.Win32;

namespace RegEdit
{
    static class Program
    {
        const string CURRENT_USER = "HKEY_CURRENT_USER\\";

        static int Main(string[] args)
        {
            RegistryKey key = null;
            // Only sections and dword values take effect; regedit also imports strings, deletions
            // and other types.
            foreach (string raw in File.ReadAllLines(args[args.Length - 1]))
            {
                string line = raw.Trim();
                if (line.StartsWith("[" + CURRENT_USER) && line.EndsWith("]"))
                {
                    if (key != null)
                        key.Close();
                    key = Registry.CurrentUser.CreateSubKey(line.Substring(CURRENT_USER.Length + 1, line.Length - CURRENT_USER.Length - 2));
                }
                else if (line.StartsWith("\"") && line.Contains("\"=dword:"))
                {
                    int end = line.IndexOf("\"=dword:");
                    uint value = Convert.ToUInt32(line.Substring(end + 8), 16);
                    key.SetValue(line.Substring(1, end - 1), unchecked((int)value), RegistryValueKind.DWord);
                }
            }
            if (key != null)
                key.Close();
            return 0;
        }
    }
}
