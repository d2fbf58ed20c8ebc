/*
 * The play effects of the card: how a page of text or a picture enters the area. The value is the
 * byte written in a frame; the names double as language keys where the language file lists no
 * effects. Codes above 250 shift the page out instead of clearing it.
 */
namespace LEDCommon
{
    public enum Effect
    {
        /// <summary>Shows the whole text as one page, however tall.</summary>
        Single_Page = 0,
        右移 = 1,
        瓜落下 = 2,
        瓜升起 = 3,
        /// <summary>Animation cells: each picture replaces the last.</summary>
        ekEffect_Splicing2 = 9,
        /// <summary>One line of text moving left, without a gap between pages.</summary>
        Single_ = 10,
        /// <summary>One line of text moving left, page by page.</summary>
        Single_X = 11,
        AddressDisplay = 251,
        ManualMove = 252
    }
}
