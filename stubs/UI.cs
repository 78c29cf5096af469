// Stand-in for Unity's UI components (UnityEngine.UI) and for the UnityEngine.SocialPlatforms
// namespace that a script imports without using it.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        /// <summary>
        /// What the player was last shown of this text.
        /// </summary>
        internal string mv_shown = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Holds the namespace; nothing in the game calls into it.
    /// </summary>
    public static class C_SocialPlatforms
    {
    }
}
