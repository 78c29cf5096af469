// Stand-in for the Unity components the game uses: an orthographic Camera on a 1920x1080 Screen,
// 2D box colliders with Physics2D.Raycast at a point, and the audio, animation, particle, sprite
// and text assets, which keep their state and render nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Screen size is fixed at 1920 by 1080 in this stub, while Unity reports the current display
    /// or window size.
    /// </summary>
    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The enabled camera of an active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in C_Engine.f_FindAll<Camera>())
                {
                    if (camera.enabled && camera.CompareTag("MainCamera"))
                        return camera;
                }
                return null;
            }
        }

        private float f_UnitsPerPixel()
        {
            return orthographicSize * 2f / Screen.height;
        }

        /// <summary>
        /// The camera's rotation is ignored and it is always treated as orthographic and looking
        /// along +z, while Unity maps the point through the camera's full view and projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (point.x - Screen.width / 2f) * f_UnitsPerPixel(), eye.y + (point.y - Screen.height / 2f) * f_UnitsPerPixel(), eye.z + point.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 eye = transform.position;
            return new Vector3((point.x - eye.x) / f_UnitsPerPixel() + Screen.width / 2f, (point.y - eye.y) / f_UnitsPerPixel() + Screen.height / 2f, point.z - eye.z);
        }

        public Ray ScreenPointToRay(Vector3 point)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0.3f)), new Vector3(0, 0, 1));
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// The box the host gives the collider, scaled by the object's world scale.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);

        internal bool f_Holds(Vector2 point)
        {
            Vector3 centre = transform.position;
            Vector3 scale = transform.lossyScale;
            return System.Math.Abs(point.x - centre.x) <= System.Math.Abs(size.x * scale.x) / 2f
                && System.Math.Abs(point.y - centre.y) <= System.Math.Abs(size.y * scale.y) / 2f;
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    /// <summary>
    /// A polygon collider is tested here as a box of size, while Unity tests the shape made by its
    /// points.
    /// </summary>
    public class PolygonCollider2D : Collider2D
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// With a zero direction: the enabled collider of an active object that holds the point.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Direction and distance are ignored, and the first enabled collider in creation order
            // whose box holds the origin is the hit, while Unity casts along the direction and
            // reports the closest collider.
            RaycastHit2D hit = new RaycastHit2D();
            foreach (Collider2D collider in C_Engine.f_FindAll<Collider2D>())
            {
                if (collider.enabled && collider.f_Holds(origin))
                {
                    hit.collider = collider;
                    break;
                }
            }
            return hit;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.length = lengthSamples / (float)frequency;
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Every clip this source played, in order.
        /// </summary>
        public List<AudioClip> ml_played = new List<AudioClip>();

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
                return;
            ml_played.Add(clip);
            C_Engine.f_Say("sound: " + clip.name);
        }

        /// <summary>
        /// Stop does nothing here, while in Unity it halts the clip that is playing.
        /// </summary>
        public void Stop()
        {
        }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> ml_parameters = new Dictionary<string, object>();
        public bool mv_stopped;

        public void SetInteger(string name, int value)
        {
            ml_parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            ml_parameters[name] = value;
        }

        public int GetInteger(string name)
        {
            object value;
            return ml_parameters.TryGetValue(name, out value) ? (int)value : 0;
        }

        public bool GetBool(string name)
        {
            object value;
            return ml_parameters.TryGetValue(name, out value) && (bool)value;
        }

        public void Stop()
        {
            mv_stopped = true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public bool enabled = true;
        public int sortingOrder;
        private string mv_layer = "Default";

        /// <summary>
        /// "default" is taken as the Default layer.
        /// </summary>
        public string sortingLayerName
        {
            get { return mv_layer; }
            set { mv_layer = value == "default" ? "Default" : value; }
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
    }
}
