/*
 * Enumerations for text tag units, texture mapping, overflow, caret, masking, vertex sorting and
 * rendering; several set explicit numbers so each member keeps a fixed value.
 */
using System;


namespace TMPro
{
    #region Enumerations
    public enum TagUnits
    {
        Pixels,
        FontUnits,
        Percentage
    }

    public enum TextureMappingOptions
    {
        Character,
        Line,
        Paragraph,
        MatchAspect
    }

    public enum TextOverflowModes
    {
        /// <summary>
        /// Explicit values pin each overflow mode's number regardless of member order.
        /// </summary>
        Overflow = 0,
        Ellipsis = 1,
        Masking = 2,
        Truncate = 3,
        ScrollRect = 4,
        Page = 5
    }

    public enum CaretPosition
    {
        None = 0,
        Left = 1,
        Right = 2,
    }

    public enum MaskingOffsetMode
    {
        Percentage,
        Pixel
    }

    public enum MaskingTypes
    {
        MaskOff,
        MaskHard,
        MaskSoft,
    }

    public enum VertexSortingOrder
    {
        Normal = 0,
        Reverse = 1,
        Depth = 2
    }

    public enum Compute_DistanceTransform_EventTypes
    {
        Processing,
        Completed
    }

    /// <summary>
    /// Render sets all eight low bits and DontRender is zero, so any test against a bit within 0xFF
    /// matches Render.
    /// </summary>
    [Flags]
    public enum TextRenderFlags
    {
        DontRender = 0x0,
        Render = 0xFF
    }
    #endregion
}
