/*
 * Describes one parsed tag attribute: its name hash, its value type, and the value's start,
 * decimal index, length and hash.
 */
namespace TMPro
{
    public struct XML_TagAttribute
    {
        public int nameHashCode;
        public TagType valueType;
        public int valueStartIndex;
        public int valueDecimalIndex;
        public int valueLength;
        public int valueHashCode;
    }
}
