/*
 * How the module decodes its row lines. The names are language keys.
 */
namespace LEDTypes
{
    public enum Decode
    {
        Decode138 = 0,
        DecodeNone = 1
    }
}
