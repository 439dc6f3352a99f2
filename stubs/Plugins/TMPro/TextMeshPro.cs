// Stand-in for TextMesh Pro: the text components and font asset the game uses (TMP_Text, TextMeshPro, TMP_FontAsset, TextAlignmentOptions), keeping what they are told.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft = 257, Top = 258, TopRight = 260, TopJustified = 264,
        Left = 513, Center = 514, Right = 516, Justified = 520,
        BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, BottomJustified = 1032,
        BaselineLeft = 2049, Baseline = 2050, BaselineRight = 2052,
        MidlineLeft = 4097, Midline = 4098, MidlineRight = 4100,
        CaplineLeft = 8193, Capline = 8194, CaplineRight = 8196
    }

    public class TMP_FontAsset : ScriptableObject { }

    // The text as set (rich-text tags kept); no layout or mesh.
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";
        [SerializeField] protected TMP_FontAsset m_fontAsset;
        [SerializeField] protected float m_fontSize = 36f;
        [SerializeField] protected TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;
        [SerializeField] protected bool m_isRichText = true;

        public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
        public TMP_FontAsset font { get { return m_fontAsset; } set { m_fontAsset = value; } }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
        public TextAlignmentOptions alignment { get { return m_textAlignment; } set { m_textAlignment = value; } }
        public bool richText { get { return m_isRichText; } set { m_isRichText = value; } }

        public void SetText(string text) { this.text = text; }
    }

    public class TextMeshPro : TMP_Text { }
}
