/*
 * Provides three interchangeable transports behind the abstract CommunicationBase: a TCP listener
 * that accepts many clients, a TCP client that connects with a timeout to one fixed endpoint, and
 * a set of serial ports opened together. Each subclass takes a three-argument status callback in
 * its constructor and sends progress text through its private ShowMessage, while also writing to
 * Logger. Received bytes are copied into an array of exactly the length read and passed to
 * OnDataReceived, which writes them to CommLog when one is set and then raises DataReceived.
 * Callers run Listen (server) or Connect (client, serial) before Send, and tear down with Close
 * or, for the server, a second Listen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;
using System.IO.Ports;

using LEDCommon;

namespace LEDCommunication
{
    #region 收发事件类

    /// <summary>
    /// Holds the shared receive event and the optional transfer log; subclasses implement the four
    /// transport operations and call OnDataReceived from their receive paths, which run on
    /// thread-pool or serial-port threads rather than the caller's thread.
    /// </summary>
    public abstract class CommunicationBase
    {
        /// <summary>
        /// 设置数据收发事件的Action
        /// </summary>
        public event Action<byte[]> DataReceived;

        /// <summary>
        /// Optional transfer log; when null, neither received nor sent data is written anywhere
        /// besides the status callback.
        /// </summary>
        private CommunicationLog commLog;
        public CommunicationLog CommLog
        {
            get
            {
                return commLog;
            }
            set
            {
                commLog = value;
            }
        }

        /// <summary>
        /// 数据收发事件
        /// </summary>
        /// <param name="data">收发数据</param>
        protected void OnDataReceived(byte[] data)
        {
            // Copying the field into a local means a concurrent unsubscribe that sets it to null
            // cannot cause a null call between the check and the invoke.
            Action<byte[]> func = DataReceived;
            // The data is logged before handlers run, so the log entry exists even if a handler
            // throws.
            if (CommLog != null)
                CommLog.WriteLine(data);
            if (func != null)
            {
                func(data);
            }
        }

        /// <summary>
        /// Each transport decides how much of this contract it supports: the TCP server uses Listen
        /// as a start/stop toggle, the TCP client refuses Listen, and the serial transport only
        /// reports its state from Listen.
        /// </summary>
        public abstract bool Listen(out bool isconnect);//监听
        public abstract bool Connect(out string error);//连接
        public abstract bool Close(out string error);//断开
        public abstract void Send(byte[] data);//发送数据

    }

    #endregion  

    #region TcpServerClient模式通信

    /// <summary>
    /// Server side of TCP. Listen starts or stops accepting, and each accepted socket gets its own
    /// TcpServerState keyed by its remote endpoint. Send targets the client named in RemoteEp or
    /// falls back to every client. RemoteEp is overwritten on each accept and each receive, so it
    /// follows the most recently active client.
    /// </summary>
    public class TcpServerCommunication : CommunicationBase
    {

        private Socket tcpListener;//服务器端的Socket
        /// <summary>
        /// Entries are added in AcceptTcpClient and removed when a receive reads zero bytes or
        /// fails. The whole list is cleared when listening starts or stops. It is read and changed both from
        /// callback threads and from the caller's thread, so each use locks it.
        /// </summary>
        private Dictionary<IPEndPoint, TcpServerState> tcpServerList = new Dictionary<IPEndPoint, TcpServerState>();//服务端客户端列表

        private IPEndPoint localEp;
        /// <summary>
        /// Never returns null: an unset value reads as any address on port 6666, and assigning null
        /// stores that same endpoint.
        /// </summary>
        public IPEndPoint LocalEp
        {
            get
            {
                if (localEp == null)
                {
                    return new IPEndPoint(IPAddress.Any, 6666);
                }
                return localEp;
            }
            set
            {
                if (value == null)
                {
                    localEp = new IPEndPoint(IPAddress.Any, 6666);
                }
                else
                {
                    localEp = value;
                }

            }
        }//服务端监听端口

        private IPEndPoint remoteEp;
        /// <summary>
        /// Target for Send; when null, Send goes to every connected client. Init sets it, and
        /// AcceptTcpClient and EndReceive overwrite it with the remote endpoint of the socket they
        /// just accepted or read.
        /// </summary>
        public IPEndPoint RemoteEp
        {
            get
            {
                return remoteEp;
            }
            set
            {
                remoteEp = value;
            }
        }//客户端请求连接的通信接口

        /// <summary>
        /// Falls back to the same default as LocalEp's getter, so Listen can rebuild LocalEp from
        /// this and ListenIP even when nothing was ever set.
        /// </summary>
        public int ListenPort
        {
            get
            {
                if (localEp == null)
                {
                    return 6666;
                }
                return localEp.Port;
            }
        }//监听的端口
        public IPAddress ListenIP
        {
            get
            {
                if (localEp == null)
                {
                    return IPAddress.Any;
                }
                return localEp.Address;
            }
        }//监听的IP地址
        /// <summary>
        /// Returns a copy of the connected client endpoints taken at the moment of the call, or
        /// null rather than an empty list when no client is connected.
        /// </summary>
        public List<IPEndPoint> AcceptEndPoint
        {
            get
            {
                lock (tcpServerList)
                {
                    if (tcpServerList.Keys.Count < 1)
                    {
                        return null;
                    }
                    List<IPEndPoint> list = new List<IPEndPoint>();
                    list.Clear();
                    foreach (IPEndPoint ip in tcpServerList.Keys)
                    {
                        list.Add(ip);
                    }
                    return list;
                }

            }
        }

        /// <summary>
        /// True while the server is listening; Listen uses it to choose between starting and
        /// stopping, and Connect reports it.
        /// </summary>
        private bool isClientConnect = false;
        public bool IsClientConnect
        {
            get
            {
                return isClientConnect;
            }
            set
            {
                isClientConnect = value;
            }
        }

        /// <summary>
        /// Status sink that ShowMessage calls with three values; calls here pass null or a single
        /// space for the slots they leave alone.
        /// </summary>
        LEDCommon.Func<object, object, object, object> outFunc;
        public TcpServerCommunication(LEDCommon.Func<object, object, object, object> func)
        {
            outFunc = func;
        }

        /// <summary>
        /// 初始化本地EndPoint和远程EndPoint
        /// </summary>
        /// <param name="local">本地EndPoint</param>
        /// <param name="remote">远程EndPoint</param>
        public void Init(object local, object remote)
        {
            // A null local argument keeps the current LocalEp, while the remote argument is always
            // applied. Anything that is not an IPEndPoint becomes null through as: LocalEp turns
            // that into its default, and RemoteEp stores it, which means send-to-all.
            try
            {
                if (local != null)
                {
                    LocalEp = local as IPEndPoint;
                }

                RemoteEp = remote as IPEndPoint;
            }
            catch (Exception ex)
            {
                ShowMessage(null, null,string.Format( "Illegal Args:{0}<->{1}<->{2}", local.ToString(), remote.ToString(),ex.Message));
            }
        }

        /// <summary>
        /// 监听
        /// </summary>
        /// <param name="isconnect">连接状态</param>
        /// <returns>成功/失败（开始监听/关闭监听）</returns>
        public override bool Listen(out bool isconnect)
        {
            // Listen is a toggle: when not listening it opens a fresh socket and starts accepting,
            // otherwise it closes the listener and every client socket. success reports whether the
            // toggle succeeded and isconnect the state afterwards; for example, a successful call
            // while listening returns true with isconnect false.
            bool success = false;
            if (IsClientConnect == false)
            {
                try
                {
                    //清空服务器端监听客户端列表
                    lock (tcpServerList)
                        tcpServerList.Clear();
                    // The client list was cleared just before this, so entries from an earlier
                    // session never mix with new connections.
                    tcpListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // Rebuilds LocalEp from ListenIP and ListenPort, which resolve to the defaults
                    // when nothing was set.
                    LocalEp = new IPEndPoint(ListenIP, ListenPort);
                    tcpListener.Bind(LocalEp);//绑定终端
                    // Allows up to 100 pending connections to wait in the queue until
                    // AcceptTcpClient takes them.
                    tcpListener.Listen(100);//监听客户端连接队列长度
                    // The listener is passed as async state so the callback can call EndAccept on
                    // it; the callback re-arms accept itself, so only one accept is outstanding at
                    // a time.
                    tcpListener.BeginAccept(new AsyncCallback(AcceptTcpClient), tcpListener);//开始异步监听等待客户端连接
                    IsClientConnect = true;
                    ShowMessage(string.Format("Start Listen:{0}", LocalEp), " ", " ");
                    Logger.Log(string.Format("Start Listen:{0}", LocalEp));
                    success = true;
                }
                catch (Exception ex)
                {
                    // On failure, for example when the port is already bound, the new socket is
                    // closed, the server stays marked as not listening and the method returns
                    // false.
                    if (tcpListener != null)
                    {
                        tcpListener.Close();
                    }
                    ShowMessage(string.Format("Exception Listen:{0}-->{1}", LocalEp,ex.Message), " ", "Port Unavailable");
                    Logger.Log(string.Format("Exception Listen:{0}-->{1}", LocalEp, ex.Message+"Port Unavailable"));
                    IsClientConnect = false;
                }

            }
            else
            {
                try
                {
                    //关闭监听
                    if (tcpListener != null)
                    {
                        ShowMessage(string.Format("Listenner:{0} Stop", tcpListener.LocalEndPoint), null, " ");
                        Logger.Log(string.Format("Listenner:{0} Stop", tcpListener.LocalEndPoint));
                        // Closing the listener completes the pending BeginAccept, and its
                        // EndAccept then throws inside AcceptTcpClient, which ends the accept
                        // loop.
                        tcpListener.Close();
                        tcpListener.Dispose();
                    }
                    //向客户端发送消息，主动关闭和客户端的Socket对象
                    lock (tcpServerList)
                    {
                        if (tcpServerList.Count > 0)
                        {
                            // Each client socket is shut down in both directions before it is
                            // closed, so the peer sees an orderly end of the connection.
                            foreach (TcpServerState state in tcpServerList.Values)
                            {
                                Socket tcpServer = state.TcpServer;
                                Logger.Log(string.Format("Server:{0} Close,Client:{1} Offline", tcpServer.LocalEndPoint, tcpServer.RemoteEndPoint));
                                tcpServer.Shutdown(SocketShutdown.Both);
                                tcpServer.Close();
                            }
                            ShowMessage(null, string.Format("{0} Client Closed", tcpServerList.Count), null);
                            tcpServerList.Clear();
                        }
                    }
                    IsClientConnect = false;
                    success = true;
                }
                catch (Exception ex)
                {
                    ShowMessage(string.Format("Close Error", LocalEp), " ", ex.Message);
                    Logger.Log(string.Format("Close Error->{0}", ex.Message));
                    // A failure while stopping also leaves the server marked as not listening, but
                    // success stays false.
                    IsClientConnect = false;
                }

            }
            isconnect = IsClientConnect;
            return success;
        }

        /// <summary>
        /// Runs on a thread-pool thread for each accepted connection. It starts that client's
        /// receive loop, records the client, greets it, and only then queues the next accept. This
        /// ordering is how stopping works: after Listen closes the listener, EndAccept throws and
        /// the catch ends without re-arming.
        /// </summary>
        public void AcceptTcpClient(IAsyncResult ar)
        {
            try
            {
                Socket listener = ar.AsyncState as Socket;
                Socket clientSocket = listener.EndAccept(ar);
                TcpServerState acceptclient = new TcpServerState(clientSocket);
                // Each client has its own TcpServerState buffer, so clients never share a receive
                // buffer.
                clientSocket.BeginReceive(acceptclient.TcpBuffer, 0, TcpServerState.TcpBufferSize, SocketFlags.None, new AsyncCallback(EndReceive), acceptclient);//开始监听服务器端的数据
                IsClientConnect = true;
                // RemoteEp now holds the same object that becomes the dictionary key, so the
                // greeting sent below matches that key in Send and reaches only this client.
                RemoteEp = clientSocket.RemoteEndPoint as IPEndPoint;
                lock (tcpServerList)
                    tcpServerList.Add(RemoteEp, acceptclient);
                string I_GET_YOU = "I GET YOU->" + RemoteEp.ToString();
                // Encoding.Default is the system ANSI code page, so the greeting's bytes depend on
                // the machine's regional settings.
                Send(Encoding.Default.GetBytes(I_GET_YOU));

                tcpListener.BeginAccept(new AsyncCallback(AcceptTcpClient), tcpListener);
                ShowMessage(string.Format("Server On:{0}", LocalEp), string.Format("Remote Client:{0}->Connect", RemoteEp), " ");
                Logger.Log(string.Format("Remote Client:{0}->Connect", RemoteEp));
            }
            catch (Exception ex)
            {
                ShowMessage(string.Format("Stop Listening,Server Terminate"), " ", " ");
                Logger.Log(string.Format("Accept Exception->{0}", ex.Message));
            }

        }//异步监听客户端的连接
        /// <summary>
        /// 数据异步接收
        /// </summary>
        /// <param name="ar"></param>
        public void EndReceive(IAsyncResult ar)
        {
            // One step of a per-client receive loop: copy the bytes read, raise DataReceived, then
            // re-arm on the same buffer. A read of zero means the peer closed, and an error that
            // the connection failed or a handler threw, so the client is removed, its socket
            // closed and the loop stops. If the socket is already disconnected, the callback
            // returns without calling EndReceive.
            try
            {
                TcpServerState state = ar.AsyncState as TcpServerState;
                Socket tcpServer = state.TcpServer;
                if (tcpServer.Connected == true)
                {
                    int recv = tcpServer.EndReceive(ar);
                    if (recv > 0)
                    {
                        // A new array is needed because TcpBuffer is reused by the next
                        // BeginReceive; for example, with 7 bytes read out of the 2048-byte
                        // buffer, handlers get a 7-byte array.
                        byte[] serverdata = new byte[recv];
                        Buffer.BlockCopy(state.TcpBuffer, 0, serverdata, 0, recv);
                        ShowMessage(null, null, string.Format("{0} Received->{1}", recv, BITools.BytesToHex(serverdata)));
                        // Set before the handlers run, so a Send made from inside a handler
                        // replies to this client.
                        RemoteEp = tcpServer.RemoteEndPoint as IPEndPoint;
                        OnDataReceived(serverdata);
                        tcpServer.BeginReceive(state.TcpBuffer, 0, TcpServerState.TcpBufferSize, SocketFlags.None, new AsyncCallback(EndReceive), state);
                    }
                    else
                    {
                        ShowMessage(null, string.Format("{0}->Disconnect", tcpServer.RemoteEndPoint), string.Format("{0} Received", recv));
                        // Dictionary lookup uses IPEndPoint.Equals, which compares address and
                        // port, so an endpoint object different from the stored key still removes
                        // the right entry.
                        lock (tcpServerList)
                            tcpServerList.Remove(tcpServer.RemoteEndPoint as IPEndPoint);
                        tcpServer.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(null, "Client Disconnect", string.Format("Receive Error->{0}", ex.Message));
                Logger.Log(string.Format("Receive Error->{0},Client Disconnect", ex.Message));
                // The entry is found by its state, as a failed socket may no longer report its
                // remote endpoint.
                TcpServerState failed = ar.AsyncState as TcpServerState;
                lock (tcpServerList)
                {
                    IPEndPoint ip = tcpServerList.Keys.FirstOrDefault(k => tcpServerList[k] == failed);
                    if (ip != null)
                    {
                        tcpServerList.Remove(ip);
                    }
                }
                failed.TcpServer.Close();
            }
        }

        /// <summary>
        /// Opens nothing in server mode: it only reports whether the server is listening, sets
        /// error when it is not, and logs hints when no client has connected or no listener was
        /// ever created.
        /// </summary>
        public override bool Connect(out string error)
        {
            error = IsClientConnect ? null : "Connection Not Available";
            if (tcpServerList.Count <= 0)
            {
                ShowMessage(null, string.Format("Server Not Start,Sending Canceled,Please Wait Client Connect"), null);
                Logger.Log(string.Format("Server Not Start,Sending Canceled,Please Wait Client Connect"));
            }
            if (tcpListener == null)
            {
                ShowMessage(string.Format("Listener Not Start,Sending Canceled,Please Start Listener"), null, null);
                Logger.Log(string.Format("Listener Not Start,Sending Canceled,Please Start Listener"));
            }
            return IsClientConnect;
        }

        /// <summary>
        /// Sends asynchronously. If RemoteEp is null or matches no key, the same data goes to every
        /// client. When no listener exists or no client is connected, it logs and returns without
        /// sending.
        /// </summary>
        public override void Send(byte[] data)
        {
            try
            {
                if (tcpListener == null)
                {
                    ShowMessage(string.Format("Listener Not Start,Sending Canceled,Please Start Listener"), null, null);
                    Logger.Log(string.Format("Listener Not Start,Sending Canceled,Please Start Listener"));
                    return;
                }
                lock (tcpServerList)
                {
                    if (tcpServerList.Count <= 0)
                    {
                        ShowMessage(null, string.Format("Server Not Start,Sending Canceled,Please Wait Client Connect"), null);
                        Logger.Log(string.Format("Server Not Start,Sending Canceled,Please Wait Client Connect"));
                        return;
                    }
                    // The log records the target RemoteEp, which is null when the data is
                    // broadcast.
                    if (CommLog != null)
                        CommLog.WriteLine(RemoteEp, data);
                    if (RemoteEp == null)
                    {
                        ShowMessage(null, null, string.Format("Send To {0} Client", tcpServerList.Count));
                        foreach (TcpServerState serverstate in tcpServerList.Values)
                        {
                            Socket tcpServerItem = serverstate.TcpServer;
                            tcpServerItem.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(EndSend), serverstate);
                        }
                        return;
                    }

                    bool sent = false;

                    // Equals compares address and port, so RemoteEp matches its client's key even
                    // when it holds another endpoint object, as it does after a receive.
                    foreach (IPEndPoint ip in tcpServerList.Keys)
                    {
                        if (ip.Equals(RemoteEp))
                        {
                            TcpServerState serverstate = tcpServerList[ip];
                            Socket tcpServerItem = serverstate.TcpServer;
                            ShowMessage(null, null, string.Format("Send To Client->{0}", RemoteEp));
                            tcpServerItem.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(EndSend), serverstate);
                            sent = true;
                        }
                    }

                    // No key matched RemoteEp, so the data is sent to every client instead, just as
                    // when RemoteEp is null.
                    if (sent == false)
                    {
                        ShowMessage(null, null, string.Format("Send To {0} Client", tcpServerList.Count));
                        foreach (TcpServerState serverstate in tcpServerList.Values)
                        {
                            Socket tcpServerItem = serverstate.TcpServer;
                            tcpServerItem.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(EndSend), serverstate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(null, null, string.Format("Send Error,No Client Connect To Server->{0}", ex.Message));
                Logger.Log(string.Format("Send Error,No Client Connect To Server->{0}", ex.Message));
            }
        }

        /// <summary>
        /// Finishes one client's send, using the state carried by BeginSend to find the socket; the
        /// client's receives stay with the loop that AcceptTcpClient started.
        /// </summary>
        public void EndSend(IAsyncResult ar)
        {
            try
            {
                TcpServerState serverstate = ar.AsyncState as TcpServerState;
                Socket tcpServerItem = serverstate.TcpServer;
                int sendlen = tcpServerItem.EndSend(ar);
                ShowMessage(null, null, string.Format("{0}bytes Send", sendlen));
            }
            catch (Exception ex)
            {
                ShowMessage(null, null, string.Format("Send Error->{0}", ex.Message));
                Logger.Log(string.Format("Send Error->{0}", ex.Message));
            }
        }

        /// <summary>
        /// In server mode Close only reports how many clients are still online and returns true;
        /// stopping the listener and dropping clients is done by calling Listen again while
        /// listening.
        /// </summary>
        public override bool Close(out string error)
        {
            bool success = false;
            error = null;
            try
            {
                if (tcpServerList.Count > 0)
                {
                    ShowMessage(null, string.Format("{0} Client Online", tcpServerList.Count), null);
                    Logger.Log(string.Format("{0} Client Online", tcpServerList.Count));
                }
                success = true;
            }
            catch (Exception ex)
            {
                ShowMessage(string.Format("Close Error->{0}", ex.Message), " ", " ");
                Logger.Log(string.Format("Close Error->{0}", ex.Message));
            }
            return success;
        }

        /// <summary>
        /// Forwards to the status callback given to the constructor; without one, the message is
        /// dropped and only the Logger calls leave a record.
        /// </summary>
        private void ShowMessage(object objMaster, object objSlave, object objStatus)
        {
            if (outFunc != null)
            {
                outFunc(objMaster, objSlave, objStatus);
            }
        }

    }

    /// <summary>
    /// Pairs one accepted socket with its own receive buffer; it is the async state for that
    /// client's receives and sends, and the value stored in the server's client list.
    /// </summary>
    public class TcpServerState
    {
        public const int TcpBufferSize = 2048;

        private Socket tcpServer;
        private byte[] tcpBuffer;

        public Socket TcpServer
        {
            get
            {
                return tcpServer;
            }
            set
            {
                tcpServer = value;
            }

        }
        public byte[] TcpBuffer
        {
            get
            {
                return tcpBuffer;
            }
            set
            {
                tcpBuffer = value;
            }

        }

        public TcpServerState(Socket tcpserver)
        {
            this.TcpServer = tcpserver;
            this.TcpBuffer = new byte[TcpBufferSize];
        }
    }


    #endregion   

    #region TcpClient模式通信

    /// <summary>
    /// Client side of TCP. Connect blocks the calling thread until the connection attempt is
    /// settled by ConnectCallback or by the timer, then sends a greeting and starts receiving. The
    /// socket, its state, the wait handle and the timer are all created anew on each Connect.
    /// </summary>
    public class TcpClientCommunication : CommunicationBase
    {
        /// <summary>
        /// Milliseconds Connect allows before the timer declares failure; it is also the timer
        /// period, though both callbacks stop the timer when they run.
        /// </summary>
        private readonly int connectTimeout = 4000;

        private Socket tcpClient;//定义Socket对象
        private TcpClientState tcpClientState;
        /// <summary>
        /// Set by ConnectCallback on success or by connectTimerTick on timeout; Connect waits on
        /// it.
        /// </summary>
        private ManualResetEvent connectDone;
        private System.Threading.Timer connectTimer;

        private IPEndPoint localEp;//本地EndPoint
        /// <summary>
        /// Never null: an unset or null value reads as any address with port 0, which means a port
        /// chosen by the system.
        /// </summary>
        public IPEndPoint LocalEp
        {
            get
            {
                if (localEp == null)
                {
                    return new IPEndPoint(IPAddress.Any, 0);
                }
                return localEp;
            }
            set
            {
                if (value == null)
                {
                    localEp = new IPEndPoint(IPAddress.Any, 0);
                }
                else
                {
                    localEp = value;
                }
            }
        }

        private IPEndPoint remoteEp;//远程EndPoint
        /// <summary>
        /// The endpoint Init set; while nothing was set, each read builds a new endpoint for the
        /// fixed device address and port. This is the only target the client connects and sends to.
        /// </summary>
        public IPEndPoint RemoteEp
        {
            get
            {
                return remoteEp ?? new IPEndPoint(IPAddress.Parse("192.168.4.1"), 4612);
            }
        }

        private bool isTcpClientConnect = false;//连接状态
        public bool IsTcpClientConnect
        {
            get
            {
                return isTcpClientConnect;
            }
            set
            {
                isTcpClientConnect = value;
            }
        }


        LEDCommon.Func<object, object, object, object> outFunc;
        public TcpClientCommunication(LEDCommon.Func<object, object, object, object> func)
        {
            outFunc = func;
        }

        /// <summary>
        /// 初始化本地EndPoint和远程EndPoint
        /// </summary>
        /// <param name="local">本地EndPoint</param>
        /// <param name="remote">远程EndPoint</param>
        public void Init(object local, object remote)
        {
            // As the server's Init: a null local argument keeps the current LocalEp, while the
            // remote argument is always applied; a null remote returns to the fixed address.
            if (local != null)
            {
                LocalEp = local as IPEndPoint;
            }

            remoteEp = remote as IPEndPoint;
        }

        /// <summary>
        /// 监听
        /// </summary>
        /// <param name="isconnect">连接状态</param>
        /// <returns>成功/失败</returns>
        public override bool Listen(out bool isconnect)
        {
            // Listening is not offered in client mode: it reports the current connection state and
            // always returns false.
            isconnect = IsTcpClientConnect;
            ShowMessage(null, null, "Not Support");
            Logger.Log("Not Support Listening in TcpClient Mode");
            return false;
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <returns>成功/失败</returns>
        public override bool Connect(out string error)
        {
            // Each call starts from isTcpClientConnect false and builds a new socket, state and
            // wait handle. The result is whatever value the callback or the timer left in the flag
            // once connectDone is set.
            bool success = false;
            error = null;
            try
            {
                isTcpClientConnect = false;
                tcpClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                tcpClientState = new TcpClientState(tcpClient);
                connectDone = new ManualResetEvent(false);

                // A due time of Infinite keeps the timer from firing until the Change call arms
                // it, right before BeginConnect is issued, so a connection that completes at once
                // still finds it armed and stops it.
                connectTimer = new System.Threading.Timer(connectTimerTick, tcpClientState, Timeout.Infinite, connectTimeout);

                connectTimer.Change(connectTimeout, connectTimeout);
                tcpClient.BeginConnect(RemoteEp, new AsyncCallback(ConnectCallback), tcpClientState);
                ShowMessage(string.Format("LocalEp:{0}", tcpClient.LocalEndPoint), string.Format("RemoteEp:{0}", RemoteEp), "Start Connecting...");
                Logger.Log(string.Format("LocalEp:{0}->Start Connecting RemoteEp:{1}", tcpClient.LocalEndPoint, RemoteEp));
                // Blocks the calling thread until ConnectCallback or connectTimerTick sets the
                // event.
                connectDone.WaitOne();

                success = isTcpClientConnect;
                if (success == true)
                {
                    // The greeting goes through Send, so it is also written to CommLog.
                    string I_Find_You = "I Find You" + RemoteEp;
                    Send(Encoding.Default.GetBytes(I_Find_You));
                    // The first receive is posted here; ReceiveCallback posts the next one after
                    // each read.
                    tcpClient.BeginReceive(tcpClientState.TcpReceiveBuf, 0, tcpClientState.tcpReceiveLength, SocketFlags.None, new AsyncCallback(ReceiveCallback), tcpClientState);
                    ShowMessage(null, null, "Connecting Success");
                    Logger.Log("Connect Success");
                }
                else
                {
                    ShowMessage(null, null, "Connecting Fail");
                    Logger.Log("Connect Fail");
                }
            }
            catch (Exception ex)
            {
                ShowMessage(null, null, string.Format("Connecting Exception->{0}", ex.Message));
                Logger.Log(string.Format("LocalEp:{0} Start Connecting RemoteEp:{1} Exception->{2}", tcpClient.LocalEndPoint, tcpClient.RemoteEndPoint, ex.Message));
            }
            return success;
        }

        /// <summary>
        /// Stops the timer before anything else, so a late tick cannot overwrite the flag. The flag
        /// is set only after EndConnect completes without an exception; a refused connection
        /// releases Connect with the flag still false.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                connectTimer.Change(Timeout.Infinite, connectTimeout);
                tcpClient.EndConnect(ar);
                isTcpClientConnect = true;
                connectDone.Set();
            }
            catch (Exception ex)
            {
                ShowMessage(null, null, "ConnectCallback Exception:" + ex.Message);
                Logger.Log(string.Format("ConnectCallback Exception->{0}", ex.Message));
                connectDone.Set();
            }
        }

        /// <summary>
        /// Runs after connectTimeout: it stops itself, marks the connection as failed and releases
        /// Connect. If the connection completes after this, ConnectCallback still sets the flag,
        /// but Connect has already read it.
        /// </summary>
        private void connectTimerTick(object state)
        {
            connectTimer.Change(Timeout.Infinite, connectTimeout);
            try
            {
                isTcpClientConnect = false;
                connectDone.Set();

            }
            catch (Exception ex)
            {
                ShowMessage(null, null, "connectTimerTick Exception:" + ex.Message);
                Logger.Log(string.Format("connectTimerTick Exception->{0}", ex.Message));
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="data">发送数据流</param>
        public override void Send(byte[] data)
        {
            // Null data is ignored. Other data is logged against the fixed RemoteEp even when
            // there is no connection and nothing is sent.
            if (data == null)
            {
                return;
            }
            try
            {
                if (CommLog != null)
                    CommLog.WriteLine(RemoteEp, data);
                if (isTcpClientConnect == true)
                {
                    tcpClient.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(SendCallback), tcpClientState);
                    ShowMessage(null, null, "Start Sending");

                }
                else
                {
                    ShowMessage(null, null, "No Tcp Connection");
                }
            }
            catch (Exception ex)
            {
                ShowMessage(null, null, "Send Error->" + ex.Message);
                Logger.Log(string.Format("Send Error->{0}", ex.Message));
            }

        }

        /// <summary>
        /// Finishes a send; the receives stay with the loop that Connect started.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                TcpClientState state = ar.AsyncState as TcpClientState;
                Socket client = state.TcpClient;
                int sendlen = client.EndSend(ar);
                ShowMessage(null, null, sendlen.ToString() + "Bytes Send");
            }
            catch (Exception ex)
            {
                ShowMessage(null, null, string.Format("SendCallback Exception->{0}", ex.Message));
                Logger.Log(string.Format("SendCallback Exception->{0}", ex.Message));
            }

        }

        /// <summary>
        /// Copies the bytes read into an array of exactly that length, raises DataReceived and posts
        /// the next receive on the same buffer. Zero bytes means the device closed the connection.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                TcpClientState state = ar.AsyncState as TcpClientState;
                Socket client = state.TcpClient;
                int received = client.EndReceive(ar);
                ShowMessage(null, null, received.ToString() + "Bytes Received");
                if (received > 0)
                {
                    byte[] clientdata = new byte[received];
                    Buffer.BlockCopy(state.TcpReceiveBuf, 0, clientdata, 0, received);
                    OnDataReceived(clientdata);
                    client.BeginReceive(state.TcpReceiveBuf, 0, state.tcpReceiveLength, SocketFlags.None, new AsyncCallback(ReceiveCallback), state);
                }
                else
                {
                    ShowMessage(null, null, string.Format("RemoteEp:{0}->Disconnect", RemoteEp));
                    Logger.Log(string.Format("RemoteEp:{0}->Disconnect", RemoteEp));
                }
            }
            catch (Exception ex)
            {
                ShowMessage(null, null, string.Format("Connection Terminate->{0}", RemoteEp));
                Logger.Log(string.Format("TcpClient Receive Exception->{0}", ex.Message));
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <returns>成功/失败</returns>
        public override bool Close(out string error)
        {
            // Only when connected does it shut the socket down in both directions, close it and
            // mark it disconnected, so the device sees an orderly end; otherwise nothing happens.
            bool success = false;
            error = null;
            try
            {
                if (IsTcpClientConnect == true)
                {
                    tcpClient.Shutdown(SocketShutdown.Both);
                    tcpClient.Close();
                    isTcpClientConnect = false;
                }
                success = true;
            }
            catch (Exception ex)
            {
                ShowMessage(null, null, string.Format("Close Exception->{0}", ex.Message));
                Logger.Log(string.Format("Close Exception->{0}", ex.Message));
            }
            return success;
        }

        private void ShowMessage(object objMaster, object objSlave, object objStatus)
        {
            if (outFunc != null)
            {
                outFunc(objMaster, objSlave, objStatus);
            }
        }
    }

    /// <summary>
    /// Holds the client socket and its 2048-byte receive buffer; it is passed as async state to the
    /// send and receive callbacks.
    /// </summary>
    public class TcpClientState
    {
        private Socket tcpClient;//客户端的Socket对象
        private byte[] tcpReceiveBuf;
        public Socket TcpClient
        {
            get
            {
                return tcpClient;
            }
        }
        public byte[] TcpReceiveBuf
        {
            get
            {
                return tcpReceiveBuf;
            }
        }
        public readonly int tcpReceiveLength = 2048;
        public TcpClientState(Socket client)
        {
            tcpClient = client;
            tcpReceiveBuf = new byte[tcpReceiveLength];
        }
    }

    #endregion    
    #region serialport模式

    /// <summary>
    /// Serial transport over several ports at once. Connect opens every named port, or every port
    /// the system reports when none were given. Send writes the same bytes to every open port, and
    /// data from any port is raised through DataReceived.
    /// </summary>
    public class SerialportCommunication : CommunicationBase
    {
        LEDCommon.Func<object, object, object, object> outFunc;

        private bool isConnect = false;
        public bool IsConnect
        {
            get
            {
                return isConnect;
            }
            private set
            {
                isConnect = value;
            }
        }

        /// <summary>
        /// Ports created by the most recent Connect; Close and the next Connect empty it.
        /// </summary>
        List<SerialPort> serialPorts = new List<SerialPort>();
        /// <summary>
        /// Names supplied by Init; when it is empty, Connect falls back to SerialPort.GetPortNames.
        /// </summary>
        List<string> PortNames = new List<string>();
        List<string> PortNamesDefault = new List<string>();

        public SerialportCommunication(LEDCommon.Func<object, object, object, object> func)
        {
            outFunc = func;
        }

        /// <summary>
        /// Replaces the stored port names; no port is opened until Connect.
        /// </summary>
        public void Init(string[] coms)
        {
            PortNames.Clear();
            foreach (string c in coms)
            {
                PortNames.Add(c);
            }          
        }

        /// <summary>
        /// Serial mode has nothing to listen for: it reports IsConnect and returns true.
        /// </summary>
        public override bool Listen(out bool isconnect)
        {
            isconnect = IsConnect;
            ShowMessage("SerialPort Not Support Yet...", " ", " ");
            return true;
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <returns>成功/失败</returns>
        public override bool Connect(out string error)
        {
            // Returns true only if every port opens; each failure appends its message to error and
            // sets success false, while ports that did open stay open and in the list. An empty name
            // list returns true with error set to "no com".
            bool success = true;
            error = null;

            List<string> portNames = new List<string>();
            portNames.Clear();
            if (PortNames.Count == 0)
            {
                //获取系统中可用的串行端口数组
                PortNamesDefault.Clear();
                foreach (string s in SerialPort.GetPortNames())
                {
                    PortNamesDefault.Add(s);
                }
                portNames.AddRange(PortNamesDefault.ToArray());
            }
            else
            {
                portNames.AddRange(PortNames.ToArray());
            }

            // Ports from an earlier Connect are closed before the list is cleared, since Close
            // only reaches ports that are still in this list.
            string closeError;
            Close(out closeError);
            serialPorts.Clear();
            if (portNames.Count == 0)
            {
                error = "no com";
            }
            else
                foreach (string s in portNames)
                {
                    // Only names containing "COM" are opened; others are skipped. No baud rate,
                    // parity, data bits or stop bits are set, so each port uses SerialPort's
                    // defaults.
                    if (s.Contains("COM"))
                    {
                        //串口数据要与主机之间的要保持一致，波特率、校验位、停止位
                        //初始化SerialPort对象
                        SerialPort port = new SerialPort();
                        port.PortName = s;
                        // SerialPort raises DataReceived on a secondary thread, so subscribers to
                        // this class's DataReceived run there too.
                        port.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
                        serialPorts.Add(port);
                        if (!port.IsOpen)
                        {
                            try
                            {
                                port.Open();
                                Logger.Log(string.Format("{0} Open Success", s));
                            }
                            catch (Exception ex)
                            {
                                error = error + ex.Message;
                                Logger.Log(string.Format("{0} Open Fail:{1}", s, ex.Message));
                                success = false;
                            }
                        }
                    }
                }

            return success;
        }
        /// <summary>
        /// 断开
        /// </summary>
        /// <returns>成功/失败</returns>
        public override bool Close(out string error)
        {
            // Detaches the handler and closes each open port; failures are collected into error
            // and make the result false. When there are no ports from an earlier Connect, it
            // returns true with error set to "no com".
            bool success = true;
            error = null;

            if (serialPorts.Count > 0)
            {
                foreach (SerialPort sp in serialPorts)
                {
                    if (sp.IsOpen)
                    {
                        // Removing a newly built delegate works because delegate equality compares
                        // target and method, not the instance.
                        sp.DataReceived -= new SerialDataReceivedEventHandler(serialPort_DataReceived);
                        try
                        {
                            sp.Close();
                            Logger.Log(string.Format("{0} Close Success", sp.PortName));
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(string.Format("{0} Close Fail:{1}", sp.PortName, ex.Message));
                            error = error + ex.Message;
                            success = false;
                        }
                    }
                }
                serialPorts.Clear();
            }
            else
            {
                error = "no com";
            }

            return success;
        }

        /// <summary>
        ///  数据监听事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads what is buffered at the moment the event fires into a new array and raises it;
            // one device message may arrive split across several events.
            SerialPort sp = (SerialPort)sender;
            try
            {
                byte[] data = new byte[sp.BytesToRead];
                //获取接收缓冲区中数据
                sp.Read(data, 0, data.Length);
                if (data != null)
                {
                    OnDataReceived(data);
                }
                else
                {
                    Logger.Log(String.Format("{0} Receive Empty Package", sp.PortName));
                }

            }
            catch (Exception ex)
            {
                Logger.Log(String.Format("{0} Error->{1}", sp.PortName, ex.Message));
            }
        }
        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="data">发送数据流</param>
        public override void Send(byte[] data)
        {
            // Null data is ignored. The log tags the data with "COM" rather than a port name
            // because it goes to every open port.
            if (data == null)
            {
                return;
            }

            if (CommLog != null)
                CommLog.WriteLine("COM", data);
            myserialport_send(data);
        }

        /// <summary>
        /// Writes the same bytes to each open port in turn, synchronously on the caller's thread. A
        /// write failure on one port is logged, and the remaining ports still receive the data.
        /// </summary>
        public void myserialport_send(byte[] data)
        {
            if (serialPorts.Count > 0)
            {
                foreach (SerialPort sp in serialPorts)
                {
                    if (sp.IsOpen)//判断是否打开串口
                    {
                        try
                        {
                            //将数据写入输出缓冲区
                            sp.Write(data, 0, data.Length);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(String.Format("{0} Error->{1}", sp.PortName, ex.Message));
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Same forwarding as in the TCP classes; with no callback, the status text is dropped.
        /// </summary>
        private void ShowMessage(object objMaster, object objSlave, object objStatus)
        {
            if (outFunc != null)
            {
                outFunc(objMaster, objSlave, objStatus);
            }
        }
    }


    #endregion
}
