// Stand-in for the Unity engine's Animator, AudioSource, renderers, fonts, TextMesh, Gizmos and
// PlayerPrefs. There are no animation clips, no sound and no renderer: each keeps the state the
// scripts set so that it can be read back. Written for this project from the way its scripts call
// the engine; it is not Unity's code.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        // With no clips to consume it, a trigger reads true once set.
        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        public void SetLayerWeight(int layerIndex, float weight)
        {
            layerWeights[layerIndex] = weight;
        }

        public float GetLayerWeight(int layerIndex)
        {
            return layerWeights.TryGetValue(layerIndex, out float weight) ? weight : 0f;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        // As in Unity, a disabled source or one on an inactive object does not play.
        public void Play()
        {
            isPlaying = enabled && gameObject.activeInHierarchy;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Material : Object
    {
    }

    public class Font : Object
    {
        public Material material { get; } = new Material();
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public int fontSize;
        public TextAnchor anchor;
        public Color color;
    }

    // Nothing is drawn: there is no renderer.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    // Kept in PlayerPrefs.json in the working directory, so that a later run reads them back.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";

        class Store
        {
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
        }

        static Store Load()
        {
            return File.Exists(FileName) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FileName)) : new Store();
        }

        static void Save(Store store)
        {
            File.WriteAllText(FileName, JsonSerializer.Serialize(store));
        }

        public static string GetString(string key)
        {
            return Load().Strings.TryGetValue(key, out string value) ? value : "";
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Load().Floats.TryGetValue(key, out float value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Store store = Load();
            store.Strings[key] = value;
            Save(store);
        }

        public static void SetFloat(string key, float value)
        {
            Store store = Load();
            store.Floats[key] = value;
            Save(store);
        }
    }
}
