/*
 * Reads and writes single key=value entries of an INI text file at Path, and loads the whole file
 * again on every call. Read and Write both find the entry through Find. Write then does one of
 * three things: it replaces that line, inserts a new line after the section's last non-blank line,
 * or adds a new section at the end of the file, before saving the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GTA.Ini
{
    public class IniFile
    {
        public string Path;

        public IniFile(string path)
        {
            Path = path;
        }

        public string Read(string key, string section)
        {
            List<string> lines = ReadLines();
            int sectionEnd;
            int index = Find(lines, key, section, out sectionEnd);
            // A missing key or section gives an empty string. The value is everything after the
            // first '=', trimmed, so the line "a = b=c" gives "b=c".
            return index < 0 ? "" : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        public void Write(string key, string value, string section)
        {
            List<string> lines = ReadLines();
            int sectionEnd;
            int index = Find(lines, key, section, out sectionEnd);
            if (index >= 0)
                lines[index] = key + "=" + value;
            else if (sectionEnd >= 0)
                lines.Insert(sectionEnd, key + "=" + value);
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            // Creates the file if it does not exist. If a key appears twice in its section, only
            // the first one is replaced.
            File.WriteAllLines(Path, lines);
        }

        private List<string> ReadLines()
        {
            return File.Exists(Path) ? new List<string>(File.ReadAllLines(Path)) : new List<string>();
        }

        // The line of key in [section], or -1; sectionEnd is where a new key of the section goes, or -1 without the section.
        private static int Find(List<string> lines, string key, string section, out int sectionEnd)
        {
            bool inSection = false;
            sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = Same(line.Substring(1, line.Length - 2), section);
                    if (inSection)
                        sectionEnd = i + 1;
                }
                else if (inSection && line != "")
                {
                    sectionEnd = i + 1;
                    int equals = line.IndexOf('=');
                    // The check equals > 0 skips lines that start with '='. The key match ignores
                    // case and any spaces around the stored key.
                    if (equals > 0 && Same(line.Substring(0, equals), key))
                        return i;
                }
            }
            return -1;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a.Trim(), b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
