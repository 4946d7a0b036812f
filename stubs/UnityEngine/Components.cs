// Stands in for the Unity engine: the components and assets that the scripts set, holding what is
// set on them; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Color color;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string property, float value)
        {
            floats[property] = value;
        }

        public float GetFloat(string property)
        {
            return floats.GetValueOrDefault(property);
        }
    }

    public class TerrainData : Object
    {
        public float wavingGrassStrength;
        public float wavingGrassSpeed;
        public float wavingGrassAmount;
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true here until Stop, since nothing is heard; in Unity it turns
            // false when a clip that does not loop ends.
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class InputField : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton
        {
            Left,
            Right,
            Middle,
        }

        public InputButton button;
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
        static Scene active;

        public static void LoadScene(string sceneName)
        {
            // Only the name changes, and at once; Unity loads the scene in the next frame and
            // destroys the old scene's objects.
            active.name = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class FloatParameter
    {
        public float value;
    }

    public class PostProcessEffectSettings
    {
    }

    public class ColorGrading : PostProcessEffectSettings
    {
        public FloatParameter saturation = new FloatParameter();
    }

    public class PostProcessProfile
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public bool TryGetSettings<T>(out T found) where T : PostProcessEffectSettings
        {
            found = settings.Find(effect => effect is T) as T;
            return found != null;
        }
    }

    public class PostProcessVolume : Behaviour
    {
        public PostProcessProfile profile;
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;
        public string url;
        public double time;
        // Set by the host: no video is read here, so its length is given.
        public double length;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        // As playOnAwake does, the video plays when its object becomes active.
        internal override void Activated()
        {
            // There is no playOnAwake switch here, so every activation plays; in Unity that switch
            // can be turned off.
            Play();
        }

        internal void Advance(float deltaTime)
        {
            if (isPlaying)
            {
                time += deltaTime;
                if (time >= length)
                {
                    isPlaying = false;
                    time = 0;
                    loopPointReached?.Invoke(this);
                }
            }
        }
    }
}
