// Stand-in for the Xam.Plugins.Settings package (namespace Plugin.Settings), which is not served
// here. As on a phone, the values outlive the program: they are kept in a JSON file under the
// user's local application data folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);

        bool AddOrUpdateValue(string key, string value, string fileName = null);
    }
}

namespace Plugin.Settings
{
    using Plugin.Settings.Abstractions;

    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();

        class FileSettings : ISettings
        {
            readonly object gate = new object();

            static string PathOf(string fileName) => Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                "Plugin.Settings", (fileName ?? "settings") + ".json");

            static Dictionary<string, string> Read(string path) => File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();

            public string GetValueOrDefault(string key, string defaultValue, string fileName = null)
            {
                lock (gate)
                    return Read(PathOf(fileName)).TryGetValue(key, out var value) ? value : defaultValue;
            }

            public bool AddOrUpdateValue(string key, string value, string fileName = null)
            {
                lock (gate)
                {
                    var path = PathOf(fileName);
                    var values = Read(path);
                    values[key] = value;
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, JsonConvert.SerializeObject(values));
                    return true;
                }
            }
        }
    }
}
