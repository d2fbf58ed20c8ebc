/*
 * The layer a previewer draws on. The preview manager composes the layers in this order: the
 * background (PowerOn) and the borders (Base) below, the areas' pictures above, text last.
 */
namespace LEDCommon
{
    public enum PreviewType
    {
        Base = 0,
        eDefault,
        eForeground,
        PowerOn,
        Sync,
        pvText
    }
}
