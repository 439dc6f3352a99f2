/*
 * Keeps up to two TCP connections, one main and one IM, each driven by its own background thread
 * that connects, reports the result and then reads frames until the socket ends. Each frame is a
 * 4-byte length followed by that many body bytes; the body becomes a ReceiveMessage that Dispatch
 * hands to one waiting request callback or else to the push handler for its id. Sends are
 * serialised on the caller's thread and written under a per-connection lock. Pending requests
 * belong to the main connection and are dropped by Disconnect; push handlers stay until replaced
 * or removed with Off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Protocol;

namespace Net
{
    /// <summary>
    /// The client's connections: one to the login or room server, one to the IM server. Frames are
    /// those of SendMessage and ReceiveMessage. Replies, pushes and connect results are handed to the
    /// main thread (Loom) as ReceiveQueueItems.
    /// </summary>
    public class NetClient
    {
        static NetClient _instance;
        public static NetClient Instance
        {
            get
            {
                // Created on the first read and kept afterwards; nothing in this class resets it.
                if (_instance == null)
                    _instance = new NetClient();
                return _instance;
            }
        }

        /// <summary>
        /// A null field means not connected: Write then logs and drops the message.
        /// </summary>
        Connection _main;
        Connection _im;
        // Push listeners survive reconnection; On for an id replaces the one before.
        readonly Dictionary<uint, Action<ReceiveMessage>> _handlers = new Dictionary<uint, Action<ReceiveMessage>>();
        // Requests wait for their ack id in order, so two waiting for the same id are both answered.
        readonly Dictionary<uint, Queue<Action<ReceiveMessage>>> _requests = new Dictionary<uint, Queue<Action<ReceiveMessage>>>();

        public void Connect(string host, int port, Action<ConnectResult> callBack)
        {
            // Closing the old connection first sets its _closed flag, so its thread neither runs
            // its connect callback nor raises Network_Disconnected; it also empties the pending
            // requests, whose callbacks then never run.
            Disconnect();
            _main = new Connection(this, true);
            _main.Open(host, port, callBack);
        }

        public void ConnectToIM(string host, int port, Action<ConnectResult> callBack)
        {
            // Unlike Disconnect, this leaves pending requests alone, so an IM reconnect does not
            // cancel main-connection requests.
            DiconnectIM();
            _im = new Connection(this, false);
            _im.Open(host, port, callBack);
        }

        public void Disconnect()
        {
            if (_main != null)
            {
                _main.Close();
                _main = null;
            }
            // Locked because the reading thread dequeues from _requests in Dispatch at the same
            // time.
            lock (_requests)
            {
                _requests.Clear();
            }
        }

        public void DiconnectIM()
        {
            if (_im != null)
            {
                _im.Close();
                _im = null;
            }
        }

        public void Send(MsgEnum id, CBaseMsg msg)
        {
            Send((uint)id, msg);
        }

        public void Send(uint id, CBaseMsg msg)
        {
            Write(_main, id, msg);
        }

        public void SendIM(uint id, CBaseMsg msg)
        {
            Write(_im, id, msg);
        }

        public void Request(MsgEnum requestId, CBaseMsg msg, MsgEnum ackId, Action<ReceiveMessage> callBack)
        {
            // The callback is queued before the send, so a reply that arrives at once still finds
            // it. With two requests waiting on ack id 5, the queue is [a, b]: the first message
            // with id 5 goes to a, the second to b. Emptied queues stay in the dictionary.
            lock (_requests)
            {
                Queue<Action<ReceiveMessage>> waiting;
                if (!_requests.TryGetValue((uint)ackId, out waiting))
                {
                    waiting = new Queue<Action<ReceiveMessage>>();
                    _requests[(uint)ackId] = waiting;
                }
                waiting.Enqueue(callBack);
            }
            // Requests always go out on the main connection; if it is not connected, the message
            // is dropped but the callback keeps waiting until its ack id arrives or Disconnect
            // clears it.
            Send(requestId, msg);
        }

        public void On(MsgEnum id, Action<ReceiveMessage> handler)
        {
            lock (_handlers)
            {
                // Storing null is allowed; Dispatch then finds a null target and queues nothing
                // for that id.
                _handlers[(uint)id] = handler;
            }
        }

        public void Off(MsgEnum id)
        {
            lock (_handlers)
            {
                _handlers.Remove((uint)id);
            }
        }

        /// <summary>
        /// The message is serialised here, so the caller may change it right after. Sending while not
        /// connected drops the message.
        /// </summary>
        void Write(Connection connection, uint id, CBaseMsg msg)
        {
            SendMessage frame = new SendMessage(id);
            frame.Write(msg);
            // Connection.Send returns false while the connection is still opening, after it is
            // closed, or when the write throws.
            if (connection == null || !connection.Send(frame.GetBuffer()))
                SampleDebuger.LogWarning("NetClient: not connected, message " + id + " dropped");
        }

        /// <summary>
        /// Runs on a connection's reading thread: finds who waits for the message and queues it for
        /// the main thread.
        /// </summary>
        void Dispatch(ReceiveMessage msg)
        {
            uint id = msg.GetID();
            // Each message reaches at most one target: a waiting request wins, and the push
            // handler for the same id is used only when no request waits.
            Action<ReceiveMessage> target = null;
            lock (_requests)
            {
                Queue<Action<ReceiveMessage>> waiting;
                if (_requests.TryGetValue(id, out waiting) && waiting.Count > 0)
                    target = waiting.Dequeue();
            }
            if (target == null)
            {
                lock (_handlers)
                {
                    _handlers.TryGetValue(id, out target);
                }
            }
            if (target != null)
                Loom.QueueOnMainThread(new ReceiveQueueItem(target, msg).Call);
            // Heartbeat acks raise heart_beat_received in addition to any target, whichever
            // connection they came from.
            if (id == (uint)MsgEnum.LOGIN_ACK_CLIENT_HEART_BEAT || id == (uint)MsgEnum.GAME_ACK_CLIENT_HEART_BEAT
                || id == (uint)MsgEnum.RELATION_ACK_CLIENT_HEART_BEAT)
                Loom.QueueOnMainThread(() => EventDispatcher.Instance.Emit("heart_beat_received"));
        }

        class Connection
        {
            readonly NetClient _client;
            readonly bool _isMain;
            readonly object _writeLock = new object();
            TcpClient _tcp;
            NetworkStream _stream;
            /// <summary>
            /// Volatile because Close is called from other threads while the reading thread checks
            /// the flag.
            /// </summary>
            volatile bool _closed;

            public Connection(NetClient client, bool isMain)
            {
                _client = client;
                _isMain = isMain;
            }

            public void Open(string host, int port, Action<ConnectResult> callBack)
            {
                // The blocking Connect runs off the main thread, and the same thread then turns
                // into the reader.
                Thread thread = new Thread(() =>
                {
                    ConnectResult result = ConnectResult.Failed;
                    try
                    {
                        _tcp = new TcpClient();
                        _tcp.NoDelay = true;
                        _tcp.Connect(host, port);
                        _stream = _tcp.GetStream();
                        result = ConnectResult.Success;
                    }
                    catch (Exception e)
                    {
                        SampleDebuger.LogWarning("NetClient: connect to " + host + ":" + port + " failed: " + e.Message);
                    }
                    // If Close ran during the connect, the callback is never called and reading
                    // never starts.
                    if (_closed)
                        return;
                    if (callBack != null)
                        Loom.QueueOnMainThread(() => callBack(result));
                    if (result == ConnectResult.Success)
                        Read();
                });
                // A background thread does not keep the process alive on exit.
                thread.IsBackground = true;
                thread.Start();
            }

            public bool Send(byte[] bytes)
            {
                if (_stream == null || _closed)
                    return false;
                try
                {
                    // The lock keeps frames written from different threads from interleaving their
                    // bytes.
                    lock (_writeLock)
                    {
                        _stream.Write(bytes, 0, bytes.Length);
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            void Read()
            {
                try
                {
                    byte[] head = new byte[4];
                    while (!_closed)
                    {
                        if (!ReadExactly(head, 4))
                            break;
                        // BitConverter uses the machine's byte order. The length covers only the
                        // body: a header of 12 means 12 more bytes. A value above int.MaxValue
                        // becomes negative, array creation throws, and the catch ends the loop.
                        int length = (int)BitConverter.ToUInt32(head, 0);
                        byte[] buffer = new byte[length];
                        if (!ReadExactly(buffer, length))
                            break;
                        ReceiveMessage msg = new ReceiveMessage(buffer, length);
                        msg.ReadHead();
                        _client.Dispatch(msg);
                    }
                }
                catch (Exception e)
                {
                    if (!_closed)
                        SampleDebuger.LogWarning("NetClient: connection lost: " + e.Message);
                }
                // Only loss of the main connection not started by Close raises
                // Network_Disconnected; an IM loss is only logged.
                if (!_closed && _isMain)
                    Loom.QueueOnMainThread(() => EventDispatcher.Instance.Emit("Network_Disconnected"));
                Close();
            }

            bool ReadExactly(byte[] buffer, int count)
            {
                int read = 0;
                while (read < count)
                {
                    int n = _stream.Read(buffer, read, count - read);
                    if (n <= 0)
                        return false;
                    read += n;
                }
                return true;
            }

            public void Close()
            {
                // The flag is set before the socket closes, so the reading thread, whose blocked
                // Read then fails, sees _closed and skips its warning and the disconnect event.
                _closed = true;
                try
                {
                    if (_tcp != null)
                        _tcp.Close();
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
