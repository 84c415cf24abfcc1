// Stand-in for the Xam.Plugins.Settings package (not served here): string settings kept in a file,
// one "key=value" line each, so that a restart finds them. The file is BELSANOR_SETTINGS when set.
using System;
using System.Collections.Generic;
using System.IO;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        /// <summary>
        /// This stub holds only strings, while the real plugin also has overloads for other value
        /// types.
        /// </summary>
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    class FileSettings : ISettings
    {
        static readonly object kilit = new object();

        /// <summary>
        /// The stub keeps settings in this file, not in the platform preference store that the real
        /// plugin uses.
        /// </summary>
        static string Yol => Environment.GetEnvironmentVariable("BELSANOR_SETTINGS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelsaNor", "settings.txt");

        static Dictionary<string, string> Oku()
        {
            var degerler = new Dictionary<string, string>();
            if (File.Exists(Yol))
                foreach (var satir in File.ReadAllLines(Yol))
                {
                    int i = satir.IndexOf('=');
                    if (i > 0) degerler[satir.Substring(0, i)] = Uri.UnescapeDataString(satir.Substring(i + 1));
                }
            return degerler;
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            lock (kilit) return Oku().TryGetValue(key, out var deger) ? deger : defaultValue;
        }

        public bool AddOrUpdateValue(string key, string value)
        {
            lock (kilit)
            {
                var degerler = Oku();
                degerler[key] = value ?? "";
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Yol)));
                var satirlar = new List<string>();
                foreach (var d in degerler) satirlar.Add(d.Key + "=" + Uri.EscapeDataString(d.Value));
                File.WriteAllLines(Yol, satirlar);
                return true;
            }
        }
    }
}
