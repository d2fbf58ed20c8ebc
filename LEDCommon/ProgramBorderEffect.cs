/*
 * How a show's border strip moves round the show, in the order the border pages list them; the
 * names are language keys. The values are those of BorderEffect, which the preview reads them as.
 */
namespace LEDCommon
{
    public enum ProgramBorderEffect
    {
        Static = BorderEffect.Static,
        Clockwise = BorderEffect.Clockwise,
        Anticlockwise = BorderEffect.Anticlockwise,
        Flash = BorderEffect.Flash,
        ClockwiseFlash = BorderEffect.ClockwiseFlash,
        AnticlockwiseFlash = BorderEffect.AnticlockwiseFlash
    }
}
