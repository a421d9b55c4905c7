// Stand-ins for Unity's static services: Resources, PlayerPrefs (kept in a JSON file that the host
// names), JsonUtility (on System.Text.Json), Random, Time, Screen, Input, Application and
// SceneManager.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Engine.FindResource(path) as T;
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> mValues = new Dictionary<string, string>();
        internal static string mPath;

        public static bool HasKey(string key)
        {
            return mValues.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return mValues.TryGetValue(key, out string tValue) ? tValue : "";
        }

        public static void SetString(string key, string value)
        {
            mValues[key] = value;
        }

        public static void Save()
        {
            File.WriteAllText(mPath, JsonSerializer.Serialize(mValues));
        }

        public static void DeleteAll()
        {
            mValues.Clear();
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// With IncludeFields, System.Text.Json writes public fields and public properties but no
        /// private field, unlike Unity's JsonUtility, which also writes private fields marked
        /// SerializeField and skips properties.
        /// </summary>
        private static readonly JsonSerializerOptions mOptions = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), mOptions);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, mOptions);
        }
    }

    public static class Random
    {
        private static System.Random mRandom = new System.Random();

        public static void InitState(int seed)
        {
            mRandom = new System.Random(seed);
        }

        // The maximum is excluded.
        public static int Range(int min, int max)
        {
            return max <= min ? min : mRandom.Next(min, max);
        }

        // The maximum is included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * mRandom.Next(0, 1000001) / 1000000f;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        // One frame of a 60 frames a second loop, in scaled time.
        public static float deltaTime
        {
            get { return timeScale / 60f; }
        }
    }

    public static class Screen
    {
        public static int height
        {
            get { return 1280; }
        }
    }

    public static class Input
    {
        internal static bool mMouseDown;
        internal static KeyCode? mKey;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mMouseDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return mKey == key;
        }

        public static bool GetKey(KeyCode key)
        {
            // Makes the same test as GetKeyDown, unlike Unity, where GetKey stays true while the
            // key is held and GetKeyDown is true only on the frame it goes down.
            return mKey == key;
        }
    }

    public static class Application
    {
        public static string loadedLevelName
        {
            get { return Engine.mLoadedScene; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static void Quit()
        {
            Engine.HasQuit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.mPendingScene = sceneName;
        }
    }
}
