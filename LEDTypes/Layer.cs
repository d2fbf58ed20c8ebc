/*
 * The layer an area shows on. Only areas on the same text or picture layer may not overlap; text
 * comes first, so an area that names no layer is a text area.
 */
namespace LEDTypes
{
    public enum Layer
    {
        Text = 0,
        Picture,
        PictureAndText,
        Background,
        Lowest,
        First,
        Layer1,
        ZONE_WEATHER
    }
}
