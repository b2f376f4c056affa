// Stand-in for Unity's UnityEngine.UI.Text.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        public virtual string text { get => m_Text; set { m_Text = value ?? string.Empty; SetAllDirty(); } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMaxSize { get; set; } = 40;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public float pixelsPerUnit => 1f;

        // No font metrics: a character is taken as half the font size wide and a line as the font size high.
        public virtual float preferredWidth
        {
            get
            {
                var w = 0;
                foreach (var line in m_Text.Split('\n')) w = Mathf.Max(w, line.Length);
                return w * fontSize * 0.5f;
            }
        }
        public virtual float preferredHeight => m_Text.Split('\n').Length * fontSize * lineSpacing;
    }
}
