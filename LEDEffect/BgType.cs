/*
 * The kinds of background an area can have. BgEffectGenerator.GetBitmaps has a generator for
 * FensanFrame, Gif, GifStretch, Animation, DuikaiFrame, LeftRight and Picture (which also serves
 * ekSubTitleBg, the Flash file behind a subtitle); Text and Animation are the two sources of an
 * animation area.
 */
namespace LEDEffect
{
    public enum BgType
    {
        Color,
        Text,
        Animation,
        Gif,
        GifStretch,
        FensanFrame,
        DuikaiFrame,
        LeftRight,
        Picture,
        EffactBmp,
        Test,
        ekSubTitleBg
    }
}
