/*
 * Byte order of a number written into card data: Endian puts the most significant byte first
 * (as an IP address is written), Double the least significant byte first.
 */
namespace LEDCommon
{
    public enum DataType
    {
        Endian = 0,
        Double = 1
    }
}
