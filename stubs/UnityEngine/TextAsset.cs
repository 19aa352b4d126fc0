// Stand-in for UnityEngine.TextAsset (Unity engine): text or raw bytes read from a file.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string m_text;
        private readonly byte[] m_bytes;

        public TextAsset() : this(string.Empty)
        {
        }

        public TextAsset(string text)
        {
            m_text = text ?? string.Empty;
        }

        // Used by Resources for files read as bytes (.bytes); text is their UTF-8 decoding.
        internal TextAsset(byte[] bytes)
        {
            m_bytes = bytes;
            m_text = Encoding.UTF8.GetString(bytes);
        }

        public string text => m_text;

        public override string ToString() => m_text;
    }
}
