// Stand-in for PreviewLabs.PlayerPrefs: prefs kept as "key=value" lines in a file in the app's
// data folder, written on every change. GetColor/SetColor, and the bool and int members the game calls.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        private static string file;
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values()
        {
            string path = Path.Combine(Application.persistentDataPath, "prefs.txt");
            if (path != file)
            {
                file = path;
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
            return values;
        }

        private static string Get(string key) => Values().TryGetValue(key, out string v) ? v : null;

        private static void Set(string key, string value)
        {
            Values()[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        private static string F(float f) => f.ToString(CultureInfo.InvariantCulture);
        private static float P(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        public static bool GetBool(string key, bool defaultValue) => Get(key) is string v ? v == "True" : defaultValue;
        public static void SetBool(string key, bool value) => Set(key, value.ToString());
        public static int GetInt(string key, int defaultValue) => Get(key) is string v ? int.Parse(v) : defaultValue;

        public static Color GetColor(string key, Color defaultValue)
        {
            if (!(Get(key) is string v)) return defaultValue;
            float[] c = v.Split(',').Select(P).ToArray();
            return new Color(c[0], c[1], c[2], c[3]);
        }

        public static void SetColor(string key, Color value) =>
            Set(key, string.Join(",", F(value.r), F(value.g), F(value.b), F(value.a)));
    }
}
