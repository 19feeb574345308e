// Plain stand-in for the script hook's INI settings: "[section]" lines and "key = value" lines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GTA
{
    public sealed class ScriptSettings
    {
        readonly string fileName;
        readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        ScriptSettings(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>Reads an INI file; a missing file gives empty settings. The game takes \ and / alike in a path.</summary>
        public static ScriptSettings Load(string filename)
        {
            var settings = new ScriptSettings(filename.Replace('\\', '/'));
            if (File.Exists(settings.fileName))
            {
                Dictionary<string, string> section = settings.Section("");
                foreach (string line in File.ReadAllLines(settings.fileName).Select(l => l.Trim()))
                {
                    int equals = line.IndexOf('=');
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = settings.Section(line.Substring(1, line.Length - 2));
                    }
                    else if (equals > 0)
                    {
                        section[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                    }
                }
            }
            return settings;
        }

        Dictionary<string, string> Section(string name)
        {
            if (!sections.TryGetValue(name, out Dictionary<string, string> section))
            {
                sections[name] = section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            }
            return section;
        }

        public T GetValue<T>(string section, string name, T defaultvalue)
        {
            if (!sections.TryGetValue(section, out Dictionary<string, string> keys) || !keys.TryGetValue(name, out string text))
            {
                return defaultvalue;
            }
            try
            {
                if (typeof(T).IsEnum)
                {
                    return (T)Enum.Parse(typeof(T), text, true);
                }
                if (typeof(T) == typeof(Color))
                {
                    return (T)(object)(text.StartsWith("#") ? Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.HexNumber)) : Color.FromName(text));
                }
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultvalue;
            }
        }

        public void SetValue<T>(string section, string name, T value)
        {
            string text = value is Color c ? (c.IsNamedColor ? c.Name : "#" + c.ToArgb().ToString("X8")) : Convert.ToString(value, CultureInfo.InvariantCulture);
            Section(section)[name] = text;
        }

        /// <summary>Writes the INI file, making its folder if missing.</summary>
        public bool Save()
        {
            string folder = Path.GetDirectoryName(fileName);
            if (folder != "")
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllLines(fileName, sections.Where(s => s.Value.Count > 0)
                .SelectMany(s => new[] { "[" + s.Key + "]" }.Concat(s.Value.Select(k => k.Key + " = " + k.Value))));
            // Returns true whenever it gets this far, and a failed write throws out of
            // File.WriteAllLines, unlike the script hook, whose Save catches the error and returns
            // false.
            return true;
        }
    }
}
