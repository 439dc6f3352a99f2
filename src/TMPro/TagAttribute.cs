/*
 * Locates an attribute in text by its start index and length, and carries its hash.
 */
namespace TMPro
{
    public struct TagAttribute
    {
        public int startIndex;
        public int length;
        public int hashCode;
    }
}
