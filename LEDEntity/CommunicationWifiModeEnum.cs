/*
 * Wi-Fi role as int: SSID (0), documented as AP mode, or STA (1).
 */
namespace LEDEntity
{
    public enum CommunicationWifiModeEnum : int
    {
        /// <summary>
        /// Ap模式
        /// </summary>
        SSID = 0,
        /// <summary>
        /// STA模式
        /// </summary>
        STA = 1,
    }
}
