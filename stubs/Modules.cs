// Заглушка движка Unity (a stand-in for the Unity engine): UI и сцены, которые вызывают скрипты игры
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        float current;
        public float maxValue = 1;
        public float value { get => current; set => current = System.Math.Clamp(value, 0, maxValue); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>(); // Сцены, которые собирает хост
        static string loaded;

        public static Scene GetSceneAt(int index) => new Scene { name = loaded };

        /// <summary>
        /// Loads at once; Unity finishes the load next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            loaded = sceneName;
            scenes[sceneName]();
        }
    }
}
