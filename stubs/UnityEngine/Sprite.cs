// Stand-in for UnityEngine.Sprite (Unity engine): a named rectangle of a texture.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Texture2D m_texture;
        private Rect m_rect;
        private Vector2 m_pivot;
        private float m_pixelsPerUnit;

        private Sprite()
        {
        }

        // pivot is given relative to the rect (0..1), as Sprite.Create takes it.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite
            {
                m_texture = texture,
                m_rect = rect,
                m_pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                m_pixelsPerUnit = pixelsPerUnit,
            };
        }
    }
}
