/*
 * Transfer route to the sign, stored as int: 0 USB disk copy, 1 serial port, 2 Ethernet, 3 Wi-Fi.
 */
namespace LEDEntity
{
    public enum CommunicationModeEnum : int
    {
        /// <summary>
        /// U盘拷贝
        /// </summary>
        UDisk = 0,
        /// <summary>
        /// 串口发送
        /// </summary>
        SerialPort = 1,
        /// <summary>
        /// 以太网发送
        /// </summary>
        EtherNet = 2,
        /// <summary>
        /// 无线发送
        /// </summary>
        Wifi = 3,
    }
}
