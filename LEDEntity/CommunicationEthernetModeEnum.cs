namespace LEDEntity
{
    /// <summary>
    /// 以太网单播发送数据时，工作模式分为：
    /// 广播网络 （Broadcast）
    /// 客户端模式（Client）
    /// 服务器模式（Server）
    /// </summary>
    public enum CommunicationEthernetModeEnum : int
    {
        /// <summary>
        /// 广播
        /// </summary>
        Broadcast = 0,
        /// <summary>
        /// 客户端模式
        /// </summary>
        Client = 1,
        /// <summary>
        /// 服务器模式
        /// </summary>
        Server = 2,
    }
}
