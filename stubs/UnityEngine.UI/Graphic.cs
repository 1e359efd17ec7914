// Stand-in for UnityEngine.UI's Graphic and MaskableGraphic (Unity UI API): keep the color; nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
