// Stand-in for UnityEngine's Time, Input and KeyCode, Debug, Application and JsonUtility. Time and
// keys come from StandIn.Engine's frames; JSON goes through Newtonsoft.Json.
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Scaled seconds of the current frame: 0 while timeScale is 0.
        /// </summary>
        public static float deltaTime { get; internal set; }

        /// <summary>
        /// Scaled seconds since the start.
        /// </summary>
        public static float time { get; internal set; }

        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        E
    }

    public static class Input
    {
        /// <summary>
        /// True in the frame after the key was pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Output(message.ToString());
        }
    }

    public static class Application
    {
        /// <summary>
        /// The save folder; the example and the tests set it.
        /// </summary>
        public static string persistentDataPath { get; set; }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Builds the object without running its constructor, as Unity does, then fills its fields.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            object obj = RuntimeHelpers.GetUninitializedObject(typeof(T));
            FromJsonOverwrite(json, obj);
            return (T)obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite);
        }
    }
}
