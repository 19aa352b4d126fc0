// Stand-in for UnityEngine.UI.Button, Slider, InputField, ScrollRect and GridLayoutGroup (Unity UI): their state and
// events. A click is onClick.Invoke() from the host; nothing is laid out or scrolled by these.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
    }

    public class InputField : MonoBehaviour
    {
        private string m_text = string.Empty;

        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();

        // A changed value raises onValueChanged; the same value again does not.
        public string text
        {
            get => m_text;
            set
            {
                if (m_text == value)
                {
                    return;
                }
                m_text = value;
                onValueChanged.Invoke(value);
            }
        }

        protected virtual void Start()
        {
        }

        // The label, the field's child Text, shows the text; a field without one throws here.
        protected virtual void LateUpdate()
        {
            GetComponentInChildren<Text>().text = m_text;
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic
        }

        public RectTransform content;
        public MovementType movementType = MovementType.Elastic;
        public bool horizontal = true;
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing;
    }
}
