// Stands in for Unity's PlayerPrefs: one file, PlayerPrefs.txt in the working folder, read on first use and written on every Set.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        // key -> type letter (f, i, s) and the value as text
        static Dictionary<string, KeyValuePair<char, string>> prefs;

        public static bool HasKey(string key) { return load().ContainsKey(key); }

        public static float GetFloat(string key, float def = 0f)
        {
            return get(key, 'f', out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : def;
        }
        public static int GetInt(string key, int def = 0)
        {
            return get(key, 'i', out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : def;
        }
        public static string GetString(string key, string def = "") { return get(key, 's', out string v) ? v : def; }

        public static void SetFloat(string key, float value) { set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetInt(string key, int value) { set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { set(key, 's', value ?? ""); }

        internal static void forget() { prefs = null; }

        static bool get(string key, char type, out string v)
        {
            v = null;
            if (!load().TryGetValue(key, out KeyValuePair<char, string> e) || e.Key != type) return false;
            v = e.Value;
            return true;
        }

        static void set(string key, char type, string value)
        {
            load()[key] = new KeyValuePair<char, string>(type, value);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> e in prefs)
                sb.Append(escape(e.Key)).Append('\t').Append(e.Value.Key).Append('\t').Append(escape(e.Value.Value)).Append('\n');
            // Rewrites the whole file on every Set; Unity keeps changes in memory until Save or
            // the application quits.
            File.WriteAllText(file, sb.ToString());
        }

        static Dictionary<string, KeyValuePair<char, string>> load()
        {
            if (prefs != null) return prefs;
            prefs = new Dictionary<string, KeyValuePair<char, string>>();
            if (!File.Exists(file)) return prefs;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] p = line.Split('\t');
                if (p.Length == 3 && p[1].Length == 1) prefs[unescape(p[0])] = new KeyValuePair<char, string>(p[1][0], unescape(p[2]));
            }
            return prefs;
        }

        static string escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
