// Stand-in for the Unity player loop: the host steps frames here. Each step advances the time by a
// fixed delta, calls Start and Update, resumes coroutines, advances tweens, then at the end of the
// frame destroys, reports what the player would see, clears the one-frame input and loads a level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class C_Engine
    {
        /// <summary>
        /// Every frame advances time by exactly 1/60 s here, while in Unity the frame time varies.
        /// </summary>
        public const float mv_delta = 1f / 60f;
        internal static long mv_frame;
        internal static List<GameObject> ml_objects = new List<GameObject>();
        internal static List<Object> ml_to_destroy = new List<Object>();
        private static List<C_Routine> ml_routines = new List<C_Routine>();
        private static string mv_level_to_load;

        /// <summary>
        /// Builds the objects of the named level; the host sets it.
        /// </summary>
        public static Action<string> mv_level_builder;
        /// <summary>
        /// What a player would see and hear: levels, texts, sounds, ads.
        /// </summary>
        public static TextWriter mv_out = TextWriter.Null;
        /// <summary>
        /// Debug.Log and print.
        /// </summary>
        public static TextWriter mv_log = TextWriter.Null;

        private class C_Routine
        {
            public MonoBehaviour mv_owner;
            public IEnumerator mv_body;
            public double mv_wake;
            public long mv_frame;
            public bool mv_dead;
        }

        /// <summary>
        /// A clean engine: no objects, time 0, no input, no tweens, the stand-in services anew, and
        /// PlayerPrefs read from the given file.
        /// </summary>
        public static void f_Reset(string prefs_file)
        {
            mv_frame = 0;
            ml_objects.Clear();
            ml_to_destroy.Clear();
            ml_routines.Clear();
            mv_level_to_load = null;
            Application.loadedLevelName = "";
            Input.f_Set(Vector3.zero, false, false, false);
            Input.mv_key = KeyCode.None;
            PlayerPrefs.f_Open(prefs_file);
            DG.Tweening.DOTween.ml_tweens.Clear();
            OnePF.OpenIAB.f_Reset();
            ManagerGoogle.f_Reset();
            GoogleAnalytics.f_Reset();
        }

        internal static double f_Time()
        {
            return mv_frame * (double)mv_delta;
        }

        public static void f_Say(string what)
        {
            mv_out.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0,7:0.00}] {1}", Time.time, what));
        }

        /// <summary>
        /// The pointer for the next frame, at a screen point.
        /// </summary>
        public static void f_Mouse(Vector3 screen_point, bool down, bool held, bool up)
        {
            Input.f_Set(screen_point, down, held, up);
        }

        public static void f_Key(KeyCode key)
        {
            Input.mv_key = key;
        }

        public static void f_Run(float seconds)
        {
            long frames = (long)Math.Round(seconds / mv_delta);
            for (long i = 0; i < frames; i++)
                f_Step();
        }

        public static void f_Step()
        {
            mv_frame++;
            List<MonoBehaviour> ml_behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in ml_objects.ToArray())
            {
                if (obj.activeInHierarchy)
                    ml_behaviours.AddRange(obj.GetComponents<MonoBehaviour>());
            }
            foreach (MonoBehaviour behaviour in ml_behaviours)
            {
                if (!behaviour.mv_started && f_Runs(behaviour))
                {
                    behaviour.mv_started = true;
                    behaviour.f_Call("Start");
                }
            }
            // This loop calls only Start and Update by name, while Unity also calls FixedUpdate
            // and LateUpdate each frame.
            foreach (MonoBehaviour behaviour in ml_behaviours)
            {
                if (behaviour.mv_started && f_Runs(behaviour))
                    behaviour.f_Call("Update");
            }
            foreach (C_Routine routine in ml_routines.ToArray())
            {
                if (routine.mv_dead || routine.mv_frame == mv_frame || f_Time() < routine.mv_wake - 1e-6)
                    continue;
                // A routine also dies here when its behaviour is disabled, while in Unity
                // disabling a MonoBehaviour leaves its coroutines running and only deactivating or
                // destroying its object stops them.
                if (!f_Runs(routine.mv_owner))
                    routine.mv_dead = true;
                else
                    f_Resume(routine);
            }
            ml_routines.RemoveAll(r => r.mv_dead);
            DG.Tweening.DOTween.f_Advance(mv_delta);
            f_EndOfFrame();
        }

        private static bool f_Runs(MonoBehaviour behaviour)
        {
            return !behaviour.mv_destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        private static void f_EndOfFrame()
        {
            foreach (Object obj in ml_to_destroy.ToArray())
                f_Destroy(obj);
            ml_to_destroy.Clear();
            foreach (GameObject obj in ml_objects)
            {
                if (!obj.activeInHierarchy)
                    continue;
                foreach (Text text in obj.GetComponents<Text>())
                {
                    if (text.text != text.mv_shown && !string.IsNullOrEmpty(text.text))
                        f_Say("text: " + text.text);
                    text.mv_shown = text.text;
                }
            }
            // The held state of the button is cleared along with down and up, so the host must
            // pass it again each frame, while in Unity it stays true for as long as the button is
            // down.
            Input.f_Set(Input.mousePosition, false, false, false);
            Input.mv_key = KeyCode.None;
            if (mv_level_to_load != null)
            {
                string name = mv_level_to_load;
                mv_level_to_load = null;
                f_LoadLevel(name);
            }
        }

        internal static void f_RequestLevel(string name)
        {
            mv_level_to_load = name;
        }

        /// <summary>
        /// Destroys every object that is not kept, then builds the named level.
        /// </summary>
        public static void f_LoadLevel(string name)
        {
            foreach (GameObject obj in ml_objects.ToArray())
            {
                if (obj.transform.parent == null && !obj.mv_kept && !obj.mv_destroyed)
                    f_Destroy(obj);
            }
            Application.loadedLevelName = name;
            f_Say("level " + name);
            if (mv_level_builder != null)
                mv_level_builder(name);
        }

        private static void f_Destroy(Object obj)
        {
            if (obj.mv_destroyed)
                return;
            if (obj is Component)
            {
                Component component = (Component)obj;
                if (component is MonoBehaviour && component.gameObject.activeInHierarchy)
                    ((MonoBehaviour)component).f_Enable(false);
                component.gameObject.ml_components.Remove(component);
                component.mv_destroyed = true;
                return;
            }
            GameObject game_object = (GameObject)obj;
            if (game_object.activeInHierarchy)
                game_object.f_Activate(false);
            if (game_object.transform.parent != null)
                game_object.transform.parent.ml_children.Remove(game_object.transform);
            f_Forget(game_object);
        }

        private static void f_Forget(GameObject obj)
        {
            obj.mv_destroyed = true;
            foreach (Component component in obj.ml_components)
                component.mv_destroyed = true;
            ml_objects.Remove(obj);
            foreach (Transform child in obj.transform.ml_children)
                f_Forget(child.gameObject);
        }

        /// <summary>
        /// The body runs at once up to its first yield.
        /// </summary>
        internal static void f_StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            C_Routine routine = new C_Routine();
            routine.mv_owner = owner;
            routine.mv_body = body;
            ml_routines.Add(routine);
            f_Resume(routine);
        }

        private static void f_Resume(C_Routine routine)
        {
            try
            {
                if (!routine.mv_body.MoveNext())
                {
                    routine.mv_dead = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                routine.mv_dead = true;
                return;
            }
            // Only WaitForSeconds delays a routine here, and any other yielded value, a nested
            // coroutine included, waits a single frame, while Unity waits for a nested coroutine
            // to finish.
            WaitForSeconds wait = routine.mv_body.Current as WaitForSeconds;
            routine.mv_frame = mv_frame;
            routine.mv_wake = wait == null ? 0 : f_Time() + wait.mv_seconds;
        }

        internal static void f_StopCoroutines(MonoBehaviour owner)
        {
            foreach (C_Routine routine in ml_routines)
            {
                if (ReferenceEquals(routine.mv_owner, owner))
                    routine.mv_dead = true;
            }
        }

        /// <summary>
        /// The first object with that name, active unless asked otherwise, or null.
        /// </summary>
        public static GameObject f_Find(string name, bool active = true)
        {
            // Names must match exactly, while Unity's GameObject.Find also takes a path with
            // slashes and finds only active objects, whereas active = false here finds inactive
            // ones too.
            foreach (GameObject obj in ml_objects)
            {
                if ((obj.activeInHierarchy || !active) && obj.name == name)
                    return obj;
            }
            return null;
        }

        /// <summary>
        /// The components of that type on active objects, in the order the objects were made.
        /// </summary>
        public static List<T> f_FindAll<T>()
        {
            List<T> ml_found = new List<T>();
            foreach (GameObject obj in ml_objects)
            {
                if (obj.activeInHierarchy)
                    ml_found.AddRange(obj.GetComponents<T>());
            }
            return ml_found;
        }
    }
}
