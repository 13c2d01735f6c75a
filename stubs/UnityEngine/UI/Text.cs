// Stands in for UnityEngine.UI.Text: a UI label; its preferred size is estimated from the characters and the font size.
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        static readonly Regex RichTag = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");

        string value = "";

        public string text { get { return value; } set { this.value = value ?? ""; } }
        public int fontSize { get; set; } = 14;

        // One line's width: full-width characters a font size wide, others half that.
        public float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (var line in Plain().Split('\n')) widest = System.Math.Max(widest, Width(line));
                return widest;
            }
        }

        // Lines of 1.15 font sizes; lines wider than the rectangle wrap.
        public float preferredHeight
        {
            get
            {
                var rt = transform as RectTransform;
                float wrapAt = rt == null ? 0f : rt.sizeDelta.x;
                int lines = 0;
                foreach (var line in Plain().Split('\n'))
                {
                    float w = Width(line);
                    lines += wrapAt > 0f && w > wrapAt ? (int)System.Math.Ceiling(w / wrapAt) : 1;
                }
                return lines * fontSize * 1.15f;
            }
        }

        string Plain() { return RichTag.Replace(value, ""); }

        float Width(string line)
        {
            float w = 0f;
            foreach (char c in line) w += c >= 0x2E80 ? fontSize : fontSize * 0.5f;
            return w;
        }
    }
}
