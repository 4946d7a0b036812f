// Stands in for the Unity engine: the host's part, which Unity plays for a scene's objects.
// It runs the frames (Start once, Update, coroutines, playing videos), keeps the clock and the keys
// pressed in a frame, and forgets a scene's objects between runs.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine.Video;

namespace UnityEngine
{
    public static class Engine
    {
        public static float time;
        public static float deltaTime = 0.1f;
        public static int frame;
        public static string[] joysticks = new string[0];
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();

        public static bool idle => coroutines.Count == 0;

        // The keys count as pressed in the next frame only.
        public static void Press(params KeyCode[] pressed)
        {
            keys.UnionWith(pressed);
        }

        public static void Frame()
        {
            frame++;
            foreach (Component component in Active())
            {
                // An object hidden earlier in this frame is not updated.
                if (component is MonoBehaviour behaviour && behaviour.gameObject.activeSelf)
                {
                    behaviour.Tick();
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.Step();
            }
            coroutines.RemoveAll(coroutine => coroutine.done);
            foreach (Component component in Active())
            {
                (component as VideoPlayer)?.Advance(deltaTime);
            }
            keys.Clear();
            time += deltaTime;
        }

        // Runs frames until done, or until the bound of frames; a short real pause lets mail and
        // web requests answer meanwhile.
        public static bool Run(Func<bool> done, int frames = 5000)
        {
            for (int i = 0; i < frames && !done(); i++)
            {
                Frame();
                Thread.Sleep(1);
            }
            return done();
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(component => component.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            keys.Clear();
            joysticks = new string[0];
            time = 0;
            SceneManagement.SceneManager.LoadScene(null);
        }

        internal static List<Component> Active()
        {
            List<Component> active = new List<Component>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeSelf)
                {
                    active.AddRange(gameObject.components);
                }
            }
            return active;
        }
    }
}
