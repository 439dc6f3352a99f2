/*
 * Tag value kinds numbered 0, 1, 2 and 4, so each nonzero kind is a single bit.
 */
namespace TMPro
{
    public enum TagType
    {
        None = 0,
        NumericalValue = 1,
        StringValue = 2,
        ColorValue = 4,
    };

}
