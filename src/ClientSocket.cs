/*
 * Keeps one TCP connection to the price server and turns what arrives into events for the window.
 * StartClient reports network availability and calls Connect. ConnectCallback creates a fresh
 * decoder, raises OnAcceptConnection and starts the receive loop. ReceiveCallback gathers text
 * until the socket has nothing waiting, and HandleMessage picks an event by the message's leading
 * marker and sends the matching ACK. Any failure goes through Fail, which closes that socket and
 * schedules Connect again unless CloseSocket has set closed. The socket, decoder and closed flag
 * are shared between the caller's thread and the socket callbacks.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Threading;
using WpfApp1.ui;

namespace WpfApp1
{
    /// <summary>
    /// Handler shapes for the events below: no data, a bool status, a message text, and a message
    /// text with the kind of data it carries.
    /// </summary>
    public delegate void _OnSocketEvents(object sender);
    public delegate void _OnSocketEvents1(object sender, bool status);
    public delegate void _OnSocketEvents2(object sender, string str);
    public delegate void _OnSocketEvents3(object sender, string str, ClientSocket.UpdateObjectType uot);

    /// <summary>
    /// The board's TCP connection to the price server. Each receive holds one message, which raises
    /// the event of its kind and is answered with that kind's ACK. Every event is raised on the
    /// Dispatcher given to the constructor, since the handlers touch the window. A failed or dropped
    /// connection raises OnError and is tried again after RECONNECT_MS, until CloseSocket.
    /// </summary>
    public class ClientSocket
    {
        /// <summary>
        /// The kind of data an OnReadData message carries. HandleMessage chooses it from the
        /// message's leading marker, so one handler can parse each kind.
        /// </summary>
        public enum UpdateObjectType
        {
            uotPrice, uotPrice2, uotPrice3, uotDateTime, uotText1, uotText2, uotRowsContent
        }

        public event _OnSocketEvents3 OnReadData;
        public event _OnSocketEvents OnAcceptConnection;
        public event _OnSocketEvents1 OnInternetStatusChange;
        public event _OnSocketEvents2 OnError;
        public event _OnSocketEvents2 OnGetArchive;
        public event _OnSocketEvents2 OnStatus;
        public event _OnSocketEvents2 OnUpgrade;
        public event _OnSocketEvents2 OnSetting;
        public event _OnSocketEvents2 onNews;
        public event _OnSocketEvents2 onDeleteNews;
        public event _OnSocketEvents2 onSlideshow;
        public event _OnSocketEvents2 onDeleteSlideshow;

        /// <summary>
        /// Wait before each new connection attempt after a failure: 10000 ms, that is 10 seconds.
        /// </summary>
        const int RECONNECT_MS = 10000;

        /// <summary>
        /// Every event goes through BeginInvoke on this dispatcher, so handlers run on its thread
        /// and never on a socket callback thread.
        /// </summary>
        private Dispatcher dispatcher;
        private int port;
        private string ip, dns;
        /// <summary>
        /// The socket of the latest connection attempt. Send and CloseSocket use it, and Connect
        /// replaces it on every retry.
        /// </summary>
        private Socket socket;
        /// <summary>
        /// Replaced on each successful connect, so bytes of a split character left from a dropped
        /// connection do not join the new connection's text.
        /// </summary>
        private Decoder decoder;
        /// <summary>
        /// Set by CloseSocket and read by Connect and Fail; once it is true, no error is raised and
        /// no retry is scheduled.
        /// </summary>
        private bool closed;

        public ClientSocket(Dispatcher d)
        {
            dispatcher = d;
        }

        /// <summary>
        /// Only stores the values; they take effect at the next Connect, which reads Host at that
        /// point.
        /// </summary>
        public void setPortIP(int port, string ip, string dns)
        {
            this.port = port;
            this.ip = ip;
            this.dns = dns;
        }

        public void StartClient()
        {
            try
            {
                // Cleared first so that a client closed earlier can be started again.
                closed = false;
                NetworkChange.NetworkAvailabilityChanged += NetworkAvailabilityChanged;
                // Reports the current availability once, since the change event fires only on
                // later changes.
                RaiseOnDispatcher(() => OnInternetStatusChange?.Invoke(this, NetworkInterface.GetIsNetworkAvailable()));
                Connect();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            RaiseOnDispatcher(() => OnInternetStatusChange?.Invoke(this, e.IsAvailable));
        }

        /// <summary>
        /// The server's host: the IP setting when it is set; otherwise the host of the HostDNS
        /// setting, which is stored with a scheme such as "http://".
        /// </summary>
        public string Host
        {
            get { return !string.IsNullOrEmpty(ip) ? ip : (dns.Contains("://") ? new Uri(dns).Host : dns); }
        }

        private void Connect()
        {
            // A retry scheduled by Fail can still run after CloseSocket; this check ends it.
            if (closed)
                return;

            // Each attempt gets its own state, holding the new socket, its receive buffer and its
            // text builder, so a late callback from an old socket works only on its own objects.
            StateObject state = new StateObject();
            try
            {
                state.workSocket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                socket = state.workSocket;
                // Host is resolved inside BeginConnect. A failure there, or in the connect itself,
                // reaches Fail, either from this catch or from ConnectCallback.
                state.workSocket.BeginConnect(Host, port, ConnectCallback, state);
            }
            catch (Exception ex)
            {
                Fail(state, ex.Message);
            }
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            try
            {
                state.workSocket.EndConnect(ar);
                decoder = Encoding.UTF8.GetDecoder();
                // OnAcceptConnection is queued before the first receive is posted, so it reaches
                // the window ahead of any message event.
                RaiseOnDispatcher(() => OnAcceptConnection?.Invoke(this));
                state.workSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, ReceiveCallback, state);
            }
            catch (Exception ex)
            {
                Fail(state, ex.Message);
            }
        }

        /// <summary>
        /// Bytes are gathered in sb until nothing more is waiting on the socket; the text is then
        /// taken as one message. The decoder keeps a character split between two reads.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            try
            {
                int bytesRead = state.workSocket.EndReceive(ar);
                // Zero bytes means the server closed its side. This is treated as a failure, so
                // the socket is closed and a reconnect is scheduled.
                if (bytesRead == 0)
                {
                    Fail(state, "ارتباط با سرور قطع شد");
                    return;
                }

                // The decoder returns only complete characters; trailing bytes of an incomplete
                // UTF-8 sequence wait for the next read.
                char[] chars = new char[decoder.GetCharCount(state.buffer, 0, bytesRead)];
                decoder.GetChars(state.buffer, 0, bytesRead, chars, 0);
                state.sb.Append(chars);

                // No bytes waiting is taken as the end of a message. Two messages that arrive
                // together are handled as one text, and a message cut between reads waits in sb
                // for the rest.
                if (state.workSocket.Available == 0)
                {
                    string message = state.sb.ToString();
                    state.sb.Clear();
                    // The message is parsed on the socket thread; its event is only queued for the
                    // dispatcher.
                    HandleMessage(message);
                }

                // The next read is posted only after the message is handled, so the messages of
                // one connection are handled in order.
                state.workSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, ReceiveCallback, state);
            }
            catch (Exception ex)
            {
                Fail(state, ex.Message);
            }
        }

        /// <summary>
        /// A marker that another marker begins with is tested after it: the Delete markers begin
        /// with the Text3 and SlideShow markers. A message of no known kind is not answered.
        /// </summary>
        private void HandleMessage(string msg)
        {
            // Only the first match is acted on, so one message raises at most one event and sends
            // at most one ACK.
            if (Is(msg, PriceObject.ZarbahaPrice2))
                ReadData(msg, UpdateObjectType.uotPrice2, PriceObject.ZartabloACK);
            else if (Is(msg, PriceObject.ZarbahaPrice))
                ReadData(msg, UpdateObjectType.uotPrice, PriceObject.ZartabloACK);
            else if (Is(msg, PriceObject.ZarbahaPrice3))
                ReadData(msg, UpdateObjectType.uotPrice3, PriceObject.ZartabloACK);
            else if (Is(msg, PriceObject.ZarbahaDateTime))
                ReadData(msg, UpdateObjectType.uotDateTime, PriceObject.ZartabloDTACK);
            else if (Is(msg, PriceObject.ZarbahaText1))
                ReadData(msg, UpdateObjectType.uotText1, PriceObject.ZartabloTXT1ACK);
            else if (Is(msg, PriceObject.ZarbahaText2))
                ReadData(msg, UpdateObjectType.uotText2, PriceObject.ZartabloTXT2ACK);
            else if (Is(msg, PriceObject.ZarbahaRowsContents))
                ReadData(msg, UpdateObjectType.uotRowsContent, PriceObject.ZartabloROWSACK);
            else if (Is(msg, PriceObject.ZarbahaArchive))
                Raise(OnGetArchive, msg, PriceObject.ZartabloARCHIVEACK);
            else if (Is(msg, PriceObject.ZarbahaStatus))
                Raise(OnStatus, msg, PriceObject.ZartabloINVALIDACK);
            else if (Is(msg, PriceObject.ZarbahaUpgrade))
                Raise(OnUpgrade, msg, PriceObject.ZartabloMSGUPGRADEACK);
            else if (Is(msg, PriceObject.ZarbahaSetting))
                Raise(OnSetting, msg, PriceObject.ZartabloSETTINGTACK);
            else if (Is(msg, PriceObject.ZarbahaText3Delete))
                Raise(onDeleteNews, msg, PriceObject.ZartabloNEWSDELETEACK);
            else if (Is(msg, PriceObject.ZarbahaText3Title))
                Raise(onNews, msg, PriceObject.ZartabloNEWSACK);
            else if (Is(msg, PriceObject.ZarbahaSlideshowDelete))
                Raise(onDeleteSlideshow, msg, PriceObject.ZartabloSLIDESHOWDELETEACK);
            else if (Is(msg, PriceObject.ZarbahaSlideshowLink))
                Raise(onSlideshow, msg, PriceObject.ZartabloSLIDESHOWACK);
        }

        private static bool Is(string msg, string marker)
        {
            // Ordinal, so the markers are matched character by character with no culture rules.
            return msg.StartsWith(marker, StringComparison.Ordinal);
        }

        private void ReadData(string msg, UpdateObjectType uot, string ack)
        {
            // The ACK is sent at once on the socket thread, while the event is only queued on the
            // dispatcher. The server may therefore get the ACK before the window has applied the
            // message.
            RaiseOnDispatcher(() => OnReadData?.Invoke(this, msg, uot));
            Send(ack);
        }

        private void Raise(_OnSocketEvents2 handler, string msg, string ack)
        {
            // handler is the event's delegate as it stood when HandleMessage ran; a subscriber
            // added before the queued call runs is not invoked.
            RaiseOnDispatcher(() => handler?.Invoke(this, msg));
            Send(ack);
        }

        private void RaiseOnDispatcher(Action raise)
        {
            // BeginInvoke returns at once, so the socket thread never waits for the window.
            dispatcher.BeginInvoke(raise);
        }

        private void Fail(StateObject state, string reason)
        {
            // The socket is closed before the closed check, so a failure during shutdown also
            // leaves no socket open.
            if (state.workSocket != null)
                state.workSocket.Close();
            if (closed)
                return;

            RaiseOnDispatcher(() => OnError?.Invoke(this, reason));
            // Connect runs on a thread-pool thread after the wait. Each failure schedules one
            // retry, which belongs to that failed attempt.
            Task.Delay(RECONNECT_MS).ContinueWith(t => Connect());
        }

        public void Send(string data)
        {
            try
            {
                // A blocking send on the caller's thread, to the latest socket. A failure is
                // handed to ErrorHandling.WriteError2File and not raised, so no reconnect follows
                // from it.
                socket.Send(Encoding.UTF8.GetBytes(data));
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void CloseSocket()
        {
            try
            {
                // closed is set before the socket is closed. The pending receive then fails and
                // reaches Fail with closed already true, so no retry is scheduled.
                closed = true;
                // Unsubscribed so that availability changes stop reaching a closed client.
                NetworkChange.NetworkAvailabilityChanged -= NetworkAvailabilityChanged;
                if (socket != null)
                    socket.Close();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
