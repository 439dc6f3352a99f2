namespace TMPro
{
    /// <summary>
    /// Struture used to track information about sprites contained in TMP text objects as well as coded information embedded in the text.
    /// </summary>
    public struct TMP_SpriteInfo
    {
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }

    /// <summary>
    /// Character is 0, so a default element type is Character.
    /// </summary>
    public enum TMP_TextElementType { Character, Sprite }
}
