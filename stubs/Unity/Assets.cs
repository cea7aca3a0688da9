// Stand-in for Unity's asset classes Sprite, Texture, Texture2D, Material and Font (engine not
// available here). No art is loaded: assets are named placeholders.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
        internal byte[] data;
    }

    public class Sprite : Object
    {
        internal Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture == null ? "" : texture.name };
        }
    }

    public class Material : Object { }

    public class Font : Object { }
}
