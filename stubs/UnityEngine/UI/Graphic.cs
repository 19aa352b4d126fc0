// Stand-in for UnityEngine.UI.Graphic and Text (Unity UI): holders of colour and text; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }
}
