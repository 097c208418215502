// Stand-in for Unity (stubs/UnityEngine): keeps the sprite and colour it would draw.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}
