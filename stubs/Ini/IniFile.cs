// Stand-in for the outside INI-file helper `Ini.IniFile` that the program names with `using Ini;`.
// A small managed replacement: it reads and writes a plain INI file ([Section] and Key=Value lines)
// with the two members NMJCommon calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace Ini
{
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>Writes Key=Value into Section, adding the section or key where missing.</summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int iSection = lines.FindIndex(l => l.Trim() == "[" + Section + "]");
            if (iSection < 0)
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            else
            {
                int i = iSection + 1;
                for (; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
                {
                    if (KeyOf(lines[i]) == Key)
                    {
                        lines[i] = Key + "=" + Value;
                        break;
                    }
                }
                if (i == lines.Count || lines[i].Trim().StartsWith("["))
                {
                    lines.Insert(i, Key + "=" + Value);
                }
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        /// <summary>Returns the value of Key in Section, or "" when the file, section or key is missing.</summary>
        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            bool bInSection = false;
            foreach (string line in File.ReadAllLines(path))
            {
                string sLine = line.Trim();
                if (sLine.StartsWith("["))
                {
                    bInSection = sLine == "[" + Section + "]";
                }
                else if (bInSection && KeyOf(sLine) == Key)
                {
                    return sLine.Substring(sLine.IndexOf('=') + 1);
                }
            }
            return "";
        }

        private static string KeyOf(string sLine)
        {
            int iEquals = sLine.IndexOf('=');
            return iEquals < 0 ? null : sLine.Substring(0, iEquals).Trim();
        }
    }
}
