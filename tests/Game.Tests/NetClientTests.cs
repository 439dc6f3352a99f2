/*
 * Plays the server's side of the wire by hand. Frame builds a length-prefixed message, ReadFrame
 * parses one the client sent, and Connect pairs a NetClient connection with the socket the
 * listener accepts. The first two tests drive NetClient through that socket and check callback
 * dispatch, request matching and disconnect reporting. The last test round-trips protocol messages
 * through their own Write and Read in memory. Both socket tests start the launcher level, drop any
 * earlier connection first, and disconnect and stop the listener in finally.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Net;
using Protocol;
using UnityEngine;
using Xunit;

/// NetClient against a peer of the test's own on loopback, to split and join frames as TCP may; the level
/// holds only the launcher, so no other part of the game talks on the connection. And the protocol's messages,
/// read back from what their own Write puts on the wire.
public class NetClientTests
{
    /// <summary>
    /// Layout: a uint length, a uint message id, then the body. The length is patched in after the
    /// body is written and counts everything after the length field itself. An empty body gives 4
    /// (the id alone), and a ushort body gives 6.
    /// </summary>
    static byte[] Frame(MsgEnum id, Action<BinaryWriter> body)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(0u);
        w.Write((uint)id);
        body(w);
        w.Flush();
        byte[] bytes = ms.ToArray();
        // Overwrites the placeholder 0 written first; bytes.Length - 4 leaves out the length
        // field's own four bytes.
        BitConverter.GetBytes((uint)(bytes.Length - 4)).CopyTo(bytes, 0);
        return bytes;
    }

    /// <summary>
    /// Undoes Frame: reads the length and the id, then exactly length - 4 body bytes into a reader
    /// of their own. A test can then parse the body without running into the next frame. ReadBytes
    /// waits for that many bytes unless the stream ends first.
    /// </summary>
    static (uint id, BinaryReader body) ReadFrame(NetworkStream s)
    {
        var r = new BinaryReader(s);
        uint length = r.ReadUInt32();
        uint id = r.ReadUInt32();
        return (id, new BinaryReader(new MemoryStream(r.ReadBytes((int)length - 4))));
    }

    /// <summary>
    /// Connect reports through its callback. AcceptTcpClient holds the test thread until the
    /// client's socket reaches the listener. The result starts as None, so the wait can tell a
    /// report from no report yet.
    /// </summary>
    static NetworkStream Connect(TcpListener listener)
    {
        ConnectResult result = ConnectResult.None;
        NetClient.Instance.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, r => result = r);
        TcpClient peer = listener.AcceptTcpClient();
        Assert.True(Hand.Live(() => result != ConnectResult.None));
        Assert.Equal(ConnectResult.Success, result);
        return peer.GetStream();
    }

    [Fact]
    public void FramesSplitAndJoinedReachTheirHandlersOnTheMainThread()
    {
        Player.Start("launcher");
        // Drops any connection an earlier test left, so the one made here is the client's only
        // one.
        NetClient.Instance.Disconnect();
        // Port 0 lets the system pick a free port, which Connect reads back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            NetworkStream peer = Connect(listener);
            // Kept so that response callbacks can be checked to run on the thread driving the
            // game, not on whatever thread reads the socket.
            int mainThread = Thread.CurrentThread.ManagedThreadId;
            ulong account = 0; int ranOn = 0; string pushed = null; int beats = 0;
            EventCallBack onBeat = args => beats++;
            EventDispatcher.Instance.On("heart_beat_received", onBeat);
            // pushed stores the id of the message received, so the later check also proves which
            // message reached this callback.
            NetClient.Instance.On(MsgEnum.LOGIN_NOTIFY_CLIENT_AVATAR_INFO, res => pushed = res.GetID().ToString());

            var login = new C2LGuestLogin { szName = "ann", szPassword = "pw" };
            NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_LOGIN_GUEST_LOGIN, login, MsgEnum.LOGIN_ACK_CLIENT_GUEST_LOGIN_RESULT, res =>
            {
                account = res.Read<L2CGuestLoginResult>().uiAccountId;
                ranOn = Thread.CurrentThread.ManagedThreadId;
            });
            // Changing the request after Request returns must not change what goes out: the frame
            // read next still carries "ann".
            login.szName = "changed after sending";
            var (id, body) = ReadFrame(peer);
            Assert.Equal((uint)MsgEnum.CLIENT_REQUEST_LOGIN_GUEST_LOGIN, id);
            // Only the body's first field, the name as Utility writes it with false, is checked.
            Assert.Equal("ann", Utility.ReadString(body, false));

            // The reply split across two writes, then a push and a heartbeat ack in one write.
            byte[] reply = Frame(MsgEnum.LOGIN_ACK_CLIENT_GUEST_LOGIN_RESULT, w =>
            {
                // Body in the order this test gives L2CGuestLoginResult: a short, the 64-bit
                // account id 42 checked below, three strings and a uint.
                w.Write((short)1001); w.Write(42UL); Utility.Write("ann", w, false); Utility.Write("pw", w, false);
                Utility.Write("sign", w, false); w.Write(7u);
            });
            // The first 5 bytes end one byte into the id field, after the 4-byte length. The pause
            // makes it likely that the client reads this piece alone and has to hold it until the
            // rest arrives.
            peer.Write(reply, 0, 5);
            peer.Flush();
            Thread.Sleep(50);
            peer.Write(reply, 5, reply.Length - 5);
            byte[] push = Frame(MsgEnum.LOGIN_NOTIFY_CLIENT_AVATAR_INFO, w => w.Write(0u));
            // No callback is registered for the heartbeat ack; it shows up as the
            // "heart_beat_received" event that beats counts.
            byte[] beat = Frame(MsgEnum.LOGIN_ACK_CLIENT_HEART_BEAT, w => w.Write((ushort)0));
            byte[] both = new byte[push.Length + beat.Length];
            push.CopyTo(both, 0);
            beat.CopyTo(both, push.Length);
            // One write carries two whole frames, which the client has to cut apart at the first
            // frame's length.
            peer.Write(both, 0, both.Length);

            // The wait ends only once all three frames have been handled. beats == 1 also shows
            // that the heartbeat was counted once.
            Assert.True(Hand.Live(() => account != 0 && pushed != null && beats == 1));
            Assert.Equal(42UL, account);
            Assert.Equal(mainThread, ranOn);
            Assert.Equal(((uint)MsgEnum.LOGIN_NOTIFY_CLIENT_AVATAR_INFO).ToString(), pushed);
            EventDispatcher.Instance.Off("heart_beat_received", onBeat);
        }
        finally
        {
            // Off by message id removes the push callback, so later tests on the same NetClient
            // instance do not call it.
            NetClient.Instance.Off(MsgEnum.LOGIN_NOTIFY_CLIENT_AVATAR_INFO);
            NetClient.Instance.Disconnect();
            listener.Stop();
        }
    }

    [Fact]
    public void OnlyALossByThePeerIsADisconnection()
    {
        Player.Start("launcher");
        NetClient.Instance.Disconnect();
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int disconnects = 0;
        EventCallBack onLost = args => disconnects++;
        EventDispatcher.Instance.On("Network_Disconnected", onLost);
        try
        {
            // Two requests waiting for the same ack are both answered, one reply each.
            NetworkStream peer = Connect(listener);
            int answered = 0;
            // Both callbacks bump the same counter. Two ack frames must therefore make two
            // dispatches, whichever order they answer the requests in.
            NetClient.Instance.Request(MsgEnum.CLIENT_AND_GAME_HEART_BEAT, new NullStruct(), MsgEnum.GAME_ACK_CLIENT_HEART_BEAT, res => answered++);
            NetClient.Instance.Request(MsgEnum.CLIENT_AND_GAME_HEART_BEAT, new NullStruct(), MsgEnum.GAME_ACK_CLIENT_HEART_BEAT, res => answered++);
            byte[] ack = Frame(MsgEnum.GAME_ACK_CLIENT_HEART_BEAT, w => w.Write((ushort)0));
            peer.Write(ack, 0, ack.Length);
            peer.Write(ack, 0, ack.Length);
            Assert.True(Hand.Live(() => answered == 2));

            // A disconnect the client asks for itself must not raise "Network_Disconnected", even
            // after ten more updates.
            NetClient.Instance.Disconnect();
            Player.Step(10);
            Assert.Equal(0, disconnects);
            // A send with no connection must return without throwing, because nothing here would
            // catch it.
            NetClient.Instance.Send(MsgEnum.CLIENT_AND_GAME_HEART_BEAT, new NullStruct());

            peer = Connect(listener);
            // Closing the accepted socket from the peer's end is the one case that has to count as
            // a disconnection.
            peer.Socket.Close();
            Assert.True(Hand.Live(() => disconnects == 1));
        }
        finally
        {
            EventDispatcher.Instance.Off("Network_Disconnected", onLost);
            NetClient.Instance.Disconnect();
            listener.Stop();
        }
    }

    /// <summary>
    /// Rewinds the stream and reads a fresh T from it. The position check fails if Read stops
    /// before the end of what Write produced. A Read that asks for more bytes than were written
    /// throws instead.
    /// </summary>
    static T ReadBack<T>(MemoryStream written) where T : CBaseMsg, new()
    {
        written.Position = 0;
        var got = new T();
        got.Read(new BinaryReader(written));
        Assert.Equal(written.Length, written.Position);
        return got;
    }

    static MemoryStream Written(CBaseMsg msg)
    {
        var ms = new MemoryStream();
        msg.Write(new BinaryWriter(ms));
        return ms;
    }

    [Fact]
    public void MessagesWithListsReadBackWhatTheSenderWrote()
    {
        var ids = new accountList { 11, 12 };
        // Each message with a member list is written, read back and compared element by element.
        Assert.Equal(ids, ReadBack<C2RRequestCreateTeam>(Written(new C2RRequestCreateTeam { uiPlayerId = 1, members = ids })).members);
        Assert.Equal(ids, ReadBack<C2RRequestAddTeamMembers>(Written(new C2RRequestAddTeamMembers { uiPlayerId = 1, uiTeamId = 3, members = ids })).members);
        Assert.Equal(ids, ReadBack<C2RRequestRemoveTeamMembers>(Written(new C2RRequestRemoveTeamMembers { uiPlayerId = 1, uiTeamId = 3, members = ids })).members);
        Assert.Equal(ids, ReadBack<C2RRequestAddRoomMembers>(Written(new C2RRequestAddRoomMembers { playerid = 1, oldRoomid = 2, roomid = 3, members = ids })).members);
        Assert.Equal(ids, ReadBack<C2RRequestRemoveRoomMembers>(Written(new C2RRequestRemoveRoomMembers { playerid = 1, roomid = 3, members = ids })).members);
        var rooms = new intList { 3, 4 };
        Assert.Equal(rooms, ReadBack<C2RRequestChatRooomInfo>(Written(new C2RRequestChatRooomInfo { playerid = 1, roomtype = 2, roomlist = rooms })).roomlist);

        // The global ranking: rank type and self rank as Write puts them, then the list.
        MemoryStream ranks = Written(new G2CAckAllRankList { uiRankType = 2, uiSelfRank = 7 });
        // Appends the list by hand after Write's own output: a ushort count of 1, then one entry.
        // The position check in ReadBack then proves that Read takes exactly the count and its
        // entries.
        var w = new BinaryWriter(ranks);
        w.Write((ushort)1);
        new stRankAvatarInfo { uiPlayerId = 5, szName = "Vega", uiRank = 1 }.Write(w);
        G2CAckAllRankList rank = ReadBack<G2CAckAllRankList>(ranks);
        Assert.Equal((2u, 7u), (rank.uiRankType, rank.uiSelfRank));
        Assert.Equal("Vega", Assert.Single(rank.sRankList).szName);
    }
}
