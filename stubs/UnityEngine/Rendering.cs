// Stands in for Unity's renderers, Canvas and Camera: they keep their state for the host to print; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, new Vector3(0f, 0f, 0f)); } }
    }

    public class SpriteRenderer : Renderer
    {
        Sprite _sprite;
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; }

        // Setting a sprite sets size to the sprite's size in pixels.
        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; if (value) size = new Vector2(value.rect.width, value.rect.height); }
        }

        // size times the world scale, centred by the sprite's pivot.
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float w = size.x * System.Math.Abs(s.x), h = size.y * System.Math.Abs(s.y);
                float px = 0.5f, py = 0.5f;
                if (_sprite && _sprite.rect.width != 0f && _sprite.rect.height != 0f)
                {
                    px = _sprite.pivot.x / _sprite.rect.width;
                    py = _sprite.pivot.y / _sprite.rect.height;
                }
                return new Bounds(transform.position + new Vector3((0.5f - px) * w, (0.5f - py) * h, 0f), new Vector3(w, h, 0f));
            }
        }
    }

    public class LineRenderer : Renderer { }

    public class Canvas : Component
    {
        public int sortingOrder { get; set; }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject g in EngineLoop.objects)
                {
                    Camera c = g.find<Camera>();
                    if (c) return c;
                }
                return null;
            }
        }

        // Screen pixels are world units, one for one.
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
    }
}
