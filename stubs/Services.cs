// Stand-in for Unity's static services: Input (set by the host), Time, Resources (the files under
// Resources/ beside the assembly), PlayerPrefs (kept in a file), Application, Debug and Random.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Escape,
    }

    public static class Input
    {
        private static bool mv_down, mv_held, mv_up;
        internal static KeyCode mv_key;

        public static Vector3 mousePosition { get; private set; }

        internal static void f_Set(Vector3 position, bool down, bool held, bool up)
        {
            mousePosition = position;
            mv_down = down;
            mv_held = held;
            mv_up = up;
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is ever reported down in this stub; Unity also reports the right and
            // middle buttons.
            return button == 0 && mv_down;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mv_held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mv_up;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == mv_key;
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)C_Engine.f_Time(); }
        }

        public static float deltaTime
        {
            get { return C_Engine.mv_delta; }
        }
    }

    public static class Resources
    {
        private static Dictionary<string, string> ml_files;

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        /// <summary>
        /// The file under Resources/ whose path less its extension is the given one: .xml gives a
        /// TextAsset, .wav an AudioClip; null when there is none or it is not of that type.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (ml_files == null)
            {
                ml_files = new Dictionary<string, string>();
                string root = Path.Combine(AppContext.BaseDirectory, "Resources");
                if (Directory.Exists(root))
                {
                    foreach (string file in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
                    {
                        string relative = Path.GetRelativePath(root, file).Replace('\\', '/');
                        ml_files[relative.Substring(0, relative.Length - Path.GetExtension(file).Length)] = file;
                    }
                }
            }
            string found;
            if (!ml_files.TryGetValue(path, out found))
                return null;
            Object asset = null;
            // Only .xml and .wav files load in this stub; Unity also loads other text assets such
            // as .txt, .json and .bytes, and other asset types.
            if (Path.GetExtension(found) == ".xml")
            {
                TextAsset text = new TextAsset();
                text.bytes = File.ReadAllBytes(found);
                asset = text;
            }
            else if (Path.GetExtension(found) == ".wav")
                asset = f_ReadWav(found);
            if (asset == null || !type.IsInstanceOfType(asset))
                return null;
            asset.name = Path.GetFileNameWithoutExtension(found);
            return asset;
        }

        private static AudioClip f_ReadWav(string file)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
            {
                reader.ReadBytes(12);
                int channels = 1, frequency = 1, bits = 8;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string chunk = new string(reader.ReadChars(4));
                    int size = reader.ReadInt32();
                    if (chunk == "fmt ")
                    {
                        reader.ReadInt16();
                        channels = reader.ReadInt16();
                        frequency = reader.ReadInt32();
                        reader.ReadBytes(6);
                        bits = reader.ReadInt16();
                        reader.ReadBytes(size - 16);
                    }
                    else if (chunk == "data")
                        return AudioClip.Create("", size / (channels * bits / 8), channels, frequency, false);
                    else
                        reader.ReadBytes(size);
                }
                return null;
            }
        }
    }

    public static class PlayerPrefs
    {
        private static string mv_file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "story-game", "PlayerPrefs.txt");
        private static Dictionary<string, object> ml_values;

        /// <summary>
        /// Forgets what is in memory; the next read loads the given file, as a new run does.
        /// </summary>
        internal static void f_Open(string file)
        {
            mv_file = file;
            ml_values = null;
        }

        private static Dictionary<string, object> f_Values()
        {
            if (ml_values != null)
                return ml_values;
            ml_values = new Dictionary<string, object>();
            if (File.Exists(mv_file))
            {
                foreach (string line in File.ReadAllLines(mv_file))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 3)
                        ml_values[parts[1]] = parts[0] == "i" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
                }
            }
            return ml_values;
        }

        public static void SetString(string key, string value)
        {
            f_Values()[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return f_Values().TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetInt(string key, int value)
        {
            f_Values()[key] = value;
        }

        public static int GetInt(string key)
        {
            object value;
            return f_Values().TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        /// <summary>
        /// The file is written only here, unlike Unity, which also writes the prefs when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            List<string> ml_lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in f_Values())
                ml_lines.Add((pair.Value is int ? "i" : "s") + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(mv_file)));
            File.WriteAllLines(mv_file, ml_lines);
        }
    }

    public enum SystemLanguage
    {
        English,
        Portuguese,
        Russian,
        Unknown,
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>
        /// Follows the current UI culture.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Languages other than these three give Unknown in this stub, where Unity names
                // many more.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en":
                        return SystemLanguage.English;
                    case "pt":
                        return SystemLanguage.Portuguese;
                    case "ru":
                        return SystemLanguage.Russian;
                    default:
                        return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// The level loads at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            C_Engine.f_RequestLevel(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            C_Engine.mv_log.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            C_Engine.mv_log.WriteLine(exception);
        }
    }

    public static class Random
    {
        private static System.Random mv_random = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : min + mv_random.Next(max - min);
        }

        public static float Range(float min, float max)
        {
            // The maximum is never returned here, because NextDouble stays below 1, unlike Unity's
            // float Range, which includes it.
            return min + (max - min) * (float)mv_random.NextDouble();
        }
    }
}
