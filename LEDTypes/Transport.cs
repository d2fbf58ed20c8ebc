/*
 * The direction data runs through a chain of modules. The names are language keys.
 */
namespace LEDTypes
{
    public enum Transport
    {
        TransportForward = 0,
        TransportReverse = 1
    }
}
