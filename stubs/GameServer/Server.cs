// Part of the stand-in game server: the listeners, the connections, the accounts, the login, IM and notice answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using Protocol;

namespace GameServer
{
    public sealed class Server : IDisposable
    {
        public const ushort LoginOk = 1001, NoAccount = 1002, WrongPassword = 1003, SignStale = 1043;
        public const ushort CreateOk = 1010, CreateExists = 1011;
        public const ushort NameOk = 1037, NameFailed = 1038, NameTaken = 1039, NameTooLong = 1040;
        public const byte ReceiptRefused = 1;
        const string Port_Login = "login", Port_Room = "room", Port_Im = "im", Port_Http = "http";

        internal readonly object Sync = new object();
        readonly IPAddress _address;
        readonly int[] _wantPorts;
        readonly Dictionary<string, TcpListener> _listeners = new Dictionary<string, TcpListener>();
        readonly List<Peer> _peers = new List<Peer>();
        readonly List<Account> _accounts = new List<Account>();
        readonly List<Room> _rooms = new List<Room>();
        readonly List<ChatLine> _chat = new List<ChatLine>();
        Thread _ticker;
        volatile bool _running;
        ulong _nextAccountId = 10001, _nextRoomId = 1;
        long _signSeq;

        public string Host { get; }
        public int LoginPort { get; private set; }
        public int RoomPort { get; private set; }
        public int ImPort { get; private set; }
        public int HttpPort { get; private set; }
        public Settings Settings { get; } = new Settings();
        public Action<string> Log { get; set; }
        public NoticeInfo NoticeEn { get; set; } = new NoticeInfo { Id = "1", Title = "Notice", Content = "Welcome to the stand-in server.", Repeat = 0 };
        public NoticeInfo NoticeCn { get; set; } = new NoticeInfo { Id = "1", Title = "公告", Content = "欢迎来到测试服务器。", Repeat = 0 };
        public string LastReceipt { get; private set; }

        public Server(string host, int loginPort, int roomPort, int imPort, int httpPort)
        {
            _address = IPAddress.Parse(host);
            if (!IPAddress.IsLoopback(_address))
                throw new ArgumentException("the stand-in server listens on loopback only", nameof(host));
            Host = host;
            _wantPorts = new[] { loginPort, roomPort, imPort, httpPort };
            LoginPort = loginPort; RoomPort = roomPort; ImPort = imPort; HttpPort = httpPort;
        }

        // ---------------------------------------------------------------- state for tests
        public IReadOnlyList<Account> Accounts { get { lock (Sync) return _accounts.ToList(); } }
        public Account GetAccount(string name) { lock (Sync) return _accounts.FirstOrDefault(a => a.Name == name); }
        public Account GetAccount(ulong id) { lock (Sync) return _accounts.FirstOrDefault(a => a.Id == id); }
        public IReadOnlyList<ChatLine> ChatLines { get { lock (Sync) return _chat.ToList(); } }
        public ChatLine LastChat { get { lock (Sync) return _chat.LastOrDefault(); } }
        public IReadOnlyList<Room> Rooms { get { lock (Sync) return _rooms.ToList(); } }
        public Room CurrentRoom { get { lock (Sync) return _rooms.LastOrDefault(r => r.State != RoomState.Ended); } }
        public Room LastRoom { get { lock (Sync) return _rooms.LastOrDefault(); } }
        public Room GetRoom(ulong id) { lock (Sync) return _rooms.FirstOrDefault(r => r.Id == id); }

        public Account CreateAccount(string name, string password)
        {
            lock (Sync) return FindOrCreate(name, password, null);
        }

        // The client's sign (from its last 1008/1012) no longer matches: its next 1013 is refused.
        public void MakeSignStale(string name)
        {
            lock (Sync) { var a = _accounts.FirstOrDefault(x => x.Name == name); if (a != null) a.Sign = NewSign("stale:" + a.Id); }
        }

        // Pushes the account's profile again (1015) to its login connection, e.g. after a test changed it.
        public void PushAvatarInfo(Account account)
        {
            lock (Sync) foreach (var p in _peers.Where(p => p.Kind == Port_Login && p.Account == account)) SendAvatar(p);
        }

        // Pushes 1016 L2CUpdateAvatarInfo (EnumUpdateAvatarType) to the account's login connection.
        public void PushAvatarUpdate(Account account, EnumUpdateAvatarType type, uint value)
        {
            lock (Sync)
                foreach (var p in _peers.Where(p => p.Kind == Port_Login && p.Account == account))
                    p.Send(MsgEnum.LOGIN_NOTIFY_CLIENT_AVATAR_INFO, new L2CUpdateAvatarInfo { uiType = (ushort)type, uiValue = value });
        }

        // ---------------------------------------------------------------- start / stop
        public void Start()
        {
            if (_running) return;
            _running = true;
            try
            {
                LoginPort = Listen(Port_Login, _wantPorts[0]);
                RoomPort = Listen(Port_Room, _wantPorts[1]);
                ImPort = Listen(Port_Im, _wantPorts[2]);
                HttpPort = Listen(Port_Http, _wantPorts[3]);
            }
            catch { Stop(); throw; }
            _ticker = new Thread(TickLoop) { IsBackground = true, Name = "GameServer tick" };
            _ticker.Start();
            Trace("listening on " + Host + ": login " + LoginPort + ", room " + RoomPort + ", IM " + ImPort + ", http " + HttpPort);
        }

        public void Stop()
        {
            _running = false;
            lock (_listeners)
            {
                foreach (var l in _listeners.Values) { try { l.Stop(); } catch (Exception) { } }
                _listeners.Clear();
            }
            List<Peer> peers;
            lock (Sync) { peers = _peers.ToList(); _peers.Clear(); }
            foreach (var p in peers) p.Close();
            if (_ticker != null && _ticker != Thread.CurrentThread) _ticker.Join(2000);
            _ticker = null;
        }

        public void Dispose() { Stop(); }

        int Listen(string kind, int port)
        {
            var l = new TcpListener(_address, port);
            l.Start();
            lock (_listeners) _listeners[kind] = l;
            var t = new Thread(() => AcceptLoop(kind, l)) { IsBackground = true, Name = "GameServer accept " + kind };
            t.Start();
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }

        void AcceptLoop(string kind, TcpListener l)
        {
            while (_running)
            {
                TcpClient c;
                try { c = l.AcceptTcpClient(); }
                catch (Exception) { break; }
                c.NoDelay = true;
                var t = new Thread(() => { if (kind == Port_Http) ServeHttp(c); else ServePeer(new Peer(this, kind, c)); })
                { IsBackground = true, Name = "GameServer " + kind };
                t.Start();
            }
        }

        void TickLoop()
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            long next = 0;
            while (_running)
            {
                next += Settings.TickMs;
                long wait = next - clock.ElapsedMilliseconds;
                if (wait > 0) Thread.Sleep((int)wait);
                lock (Sync)
                {
                    foreach (var r in _rooms.Where(r => r.State != RoomState.Ended).ToList())
                    {
                        try { r.Tick(); }
                        catch (Exception e) { Trace("room " + r.Id + " tick failed: " + e); }
                    }
                }
            }
        }

        internal void Trace(string s) { Log?.Invoke("[GameServer] " + s); }

        // ---------------------------------------------------------------- connections
        void ServePeer(Peer p)
        {
            lock (Sync) { if (!_running) { p.Close(); return; } _peers.Add(p); }
            try
            {
                var stream = p.Stream;
                var head = new byte[4];
                while (_running)
                {
                    if (!ReadExactly(stream, head, 4)) break;
                    int len = (int)BitConverter.ToUInt32(head, 0);
                    if (len < 4 || len > (1 << 20)) break;
                    var buf = new byte[len];
                    if (!ReadExactly(stream, buf, len)) break;
                    var r = new BinaryReader(new MemoryStream(buf));
                    uint id = r.ReadUInt32();
                    lock (Sync)
                    {
                        try { Handle(p, (MsgEnum)id, r); }
                        catch (EndOfStreamException) { Trace(p.Kind + ": short body for " + id); }
                        catch (Exception e) { Trace(p.Kind + ": message " + id + " failed: " + e); }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            lock (Sync)
            {
                _peers.Remove(p);
                if (p.Seat != null && p.Seat.Peer == p) p.Seat.Peer = null;
            }
            p.Close();
        }

        static bool ReadExactly(Stream s, byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        void Handle(Peer p, MsgEnum id, BinaryReader r)
        {
            switch (id)
            {
                case MsgEnum.CLIENT_AND_LOGIN_HEART_BEAT: p.Send(MsgEnum.LOGIN_ACK_CLIENT_HEART_BEAT, new NullStruct()); return;
                case MsgEnum.CLIENT_AND_GAME_HEART_BEAT: p.Send(MsgEnum.GAME_ACK_CLIENT_HEART_BEAT, new NullStruct()); return;
                case MsgEnum.CLIENT_AND_RELATION_HEART_BEAT: p.Send(MsgEnum.RELATION_ACK_CLIENT_HEART_BEAT, new NullStruct()); return;
            }
            if (p.Kind == Port_Login) HandleLogin(p, id, r);
            else if (p.Kind == Port_Room) HandleRoom(p, id, r);
            else if (id == MsgEnum.CLIENT_REQUEST_RELATION_ENTER) EnterRelation(p, r);
            else Trace(p.Kind + ": message " + (uint)id + " not handled");
        }

        // ---------------------------------------------------------------- login port
        void HandleLogin(Peer p, MsgEnum id, BinaryReader r)
        {
            switch (id)
            {
                case MsgEnum.CLIENT_REQUEST_LOGIN_CREATE_ACCOUNT:
                {
                    var q = Read<C2LAccountCreate>(r);
                    bool exists = _accounts.Any(a => a.Name == q.szName);
                    ushort result = string.IsNullOrEmpty(q.szName) ? (ushort)1012 : exists ? CreateExists : CreateOk;
                    if (result == CreateOk) FindOrCreate(q.szName, q.szPassword, null);
                    p.Send(MsgEnum.LOGIN_ACK_CLIENT_CREATE_ACCOUNT, new L2CAccountCreateResult { uiResult = result, szName = q.szName, szPassword = q.szPassword });
                    return;
                }
                case MsgEnum.CLIENT_REQUEST_LOGIN_GUEST_LOGIN:
                {
                    var q = Read<C2LGuestLogin>(r);
                    var ack = new L2CGuestLoginResult { szUser = q.szName, szPassword = q.szPassword, szSign = string.Empty };
                    var a = string.IsNullOrEmpty(q.szName) ? null : FindOrCreate(q.szName, q.szPassword, null);
                    if (a == null) ack.uiResult = (short)NoAccount;
                    else if (a.Password != q.szPassword) ack.uiResult = (short)WrongPassword;
                    else
                    {
                        NewLogin(a);
                        ack.uiResult = (short)LoginOk; ack.uiAccountId = a.Id; ack.szSign = a.Sign; ack.uiTime = a.Time;
                    }
                    p.Send(MsgEnum.LOGIN_ACK_CLIENT_GUEST_LOGIN_RESULT, ack);
                    return;
                }
                case MsgEnum.CLIENT_REQUEST_LOGIN_TELVINIA_LOGIN:
                {
                    var q = Read<C2LTelviNiaLogin>(r);
                    var ack = new L2CTelviNiaLoginResult { szUser = q.openid, szPassword = string.Empty, szSign = string.Empty };
                    if (string.IsNullOrEmpty(q.openid) || string.IsNullOrEmpty(q.token)) ack.uiResult = NoAccount;
                    else
                    {
                        var a = _accounts.FirstOrDefault(x => x.OpenId == q.openid) ?? FindOrCreate("sdk:" + q.openid, q.token, q.openid);
                        NewLogin(a);
                        ack.uiResult = LoginOk; ack.uiAccountId = a.Id; ack.szUser = a.Name; ack.szPassword = a.Password; ack.szSign = a.Sign; ack.uiTime = a.Time;
                    }
                    p.Send(MsgEnum.LOGIN_ACK_CLIENT_GUEST_TELVINIA_RESULT, ack);
                    return;
                }
                case MsgEnum.CLIENT_REQUEST_LOGIN_ENTER:
                {
                    var q = Read<C2LRequestEnter>(r);
                    var a = _accounts.FirstOrDefault(x => x.Id == q.uiAccountId);
                    ushort result = a == null ? NoAccount
                        : (a.Sign.Length > 0 && a.Sign == q.szSign && a.Time == q.uiTime) ? LoginOk : SignStale;
                    if (result == LoginOk) { p.Account = a; a.Entered = true; a.Longitude = q.fLongitude; a.Latitude = q.fLatitude; }
                    p.Send(MsgEnum.LOGIN_ACK_CLIENT_ENTER_RESULT, new L2CAckEnterResult { uiResult = result });
                    if (result != LoginOk) return;
                    SendAvatar(p);
                    return;
                }
                case MsgEnum.CLIENT_REQUEST_LOGIN_SET_NAME:
                {
                    var q = Read<C2LRequestSetName>(r);
                    string name = q.szUserName ?? string.Empty;
                    ushort result = p.Account == null || name.Trim().Length == 0 ? NameFailed
                        : Encoding.UTF8.GetByteCount(name) > 32 ? NameTooLong
                        : _accounts.Any(a => a != p.Account && a.Nickname == name) ? NameTaken : NameOk;
                    bool changed = result == NameOk && p.Account.Nickname != name;
                    if (changed) p.Account.Nickname = name;
                    p.Send(MsgEnum.LOGIN_ACK_CLIENT_SET_NAME_RESULT, new L2CAckSetNameResult { uiResult = result, szUserName = name });
                    if (changed) SendAvatar(p);
                    return;
                }
                case MsgEnum.CLIENT_REQUEST_LOGIN_HANDLE_ROOM: HandleRoomRequest(p, Read<C2LRequestHandleRoom>(r)); return;
                case MsgEnum.CLIENT_NOTIFY_LOGIN_GUIDE_OVER:
                {
                    var a = p.Account;
                    if (a == null) return;
                    a.GuideCount += 1;
                    p.Send(MsgEnum.LOGIN_NOTIFY_CLIENT_AVATAR_INFO, new L2CUpdateAvatarInfo { uiType = (ushort)EnumUpdateAvatarType.UpdateAvatarType_GuideCount, uiValue = a.GuideCount });
                    var ranks = new List<RankLine>
                    {
                        new RankLine { PlayerId = a.Id, Name = a.DisplayName, Kills = 2, Cells = 3, Score = 30, CupNum = a.CupNum, Faction = 1, Level = a.Level, Exp = (int)a.Exp, ResultFlag = 1, Attacks = 2, HeadId = a.HeadId },
                        new RankLine { PlayerId = 1, Name = "YY", Faction = 2, Level = 1 },
                    };
                    p.Send(MsgEnum.LOGIN_ACK_CLIENT_RANK_INFO, w => WriteRanks(w, ranks));
                    return;
                }
                case MsgEnum.CLIENT_REQUEST_LOGIN_BUYITEM_IOS:
                {
                    var q = Read<C2LVerifyPayPlatformIos>(r);
                    LastReceipt = q.receiptData;
                    if (p.Account != null) p.Account.RefusedReceipts++;
                    p.Send(MsgEnum.LOGIN_ACK_CLIENT_VERIFYIOSPAY_RESOULT, new L2CVerifyPayPlatformIosResoult { result = ReceiptRefused });
                    return;
                }
                default: Trace("login: message " + (uint)id + " not handled"); return;
            }
        }

        static T Read<T>(BinaryReader r) where T : CBaseMsg, new() { var m = new T(); m.Read(r); return m; }

        Account FindOrCreate(string name, string password, string openId)
        {
            var a = _accounts.FirstOrDefault(x => x.Name == name);
            if (a != null) return a;
            a = new Account { Id = _nextAccountId++, Name = name, Password = password ?? string.Empty, OpenId = openId };
            _accounts.Add(a);
            return a;
        }

        void NewLogin(Account a)
        {
            a.Time = Wire.Now();
            a.Sign = NewSign("login:" + a.Id + ":" + a.Time);
            a.Entered = false;
        }

        internal string NewSign(string salt)
        {
            long n = ++_signSeq;
            byte[] h = SHA256.HashData(Encoding.UTF8.GetBytes(salt + "#" + n));
            return Convert.ToHexString(h, 0, 8).ToLowerInvariant();
        }

        void SendAvatar(Peer p)
        {
            var a = p.Account;
            var info = new stAvatarInfo
            {
                uiPlayerId = a.Id, szPlayerName = a.Nickname, uiPlayerLevel = a.Level, uiPlayerSex = a.Sex, uiExp = a.Exp,
                uiExpDayMax = 1000, uiGoldCoin = a.Gold, uiDiamond = a.Diamond, uiCupNum = a.CupNum, uiRank = a.Rank,
                uiWeaponId = a.WeaponId, uiClothesId = a.ClothesId, uiHeadId = a.HeadId, uiRoomId = a.RoomId, uiGuideCount = a.GuideCount,
            };
            p.Send(MsgEnum.LOGIN_SEND_CLIENT_AVATAR_INFO, new L2CSendAvatarInfo { AvatarInfo = info, uiServerTime = Wire.Now(), uiTimeZone = 0 });
            // stAttribute: 15 u32, the speed sixth.
            p.Send(MsgEnum.LOGIN_SEND_CLIENT_ATTR_INFO, w => { for (int i = 0; i < 15; i++) w.Write(i == 5 ? a.Speed : 0u); });
        }

        internal static void WriteRanks(BinaryWriter w, List<RankLine> ranks)
        {
            w.Write((ushort)ranks.Count);
            foreach (var x in ranks) x.Write(w);
        }

        // ---------------------------------------------------------------- rooms (login side)
        void HandleRoomRequest(Peer p, C2LRequestHandleRoom q)
        {
            var a = p.Account;
            byte type = q.byHandleType;
            bool match = type == (byte)eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_BATTLER_MATCH
                      || type == (byte)eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_HIJACK_MATCH;
            bool reset = type == (byte)eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_LEASE_RESET;
            var ack = new L2CAckHandleRoomResult { byHandleType = type, uiMapId = q.uiMapId, uiBeginTime = Wire.Now() };
            Room held = a == null ? null : _rooms.FirstOrDefault(x => x.Id == a.RoomId && x.State != RoomState.Ended);
            Seat seat = held?.SeatOf(a);
            if (a == null || (!match && !reset))
            {
                ack.uiResult = (byte)(a == null ? eHandleSimpleSceneResult.HandleSimpleSceneResult_NoPlayer : eHandleSimpleSceneResult.HandleSimpleSceneResult_ParamErr);
                p.Send(MsgEnum.LOGIN_ACK_CLIENT_HANDLE_ROOM_RESULT, ack);
                return;
            }
            if (held != null && seat != null && held.State == RoomState.Running)
            {
                // Still playing a match: offer it back (LEASE_RESET: re-enter or quit).
                ack.uiMapId = held.MapId;
                p.Send(MsgEnum.LOGIN_ACK_CLIENT_HANDLE_ROOM_RESULT, ack);
                SendEnterRoom(p, held, seat, (byte)eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_LEASE_RESET);
                return;
            }
            if (reset)
            {
                ack.uiResult = (byte)eHandleSimpleSceneResult.HandleSimpleSceneResult_NoScene;
                p.Send(MsgEnum.LOGIN_ACK_CLIENT_HANDLE_ROOM_RESULT, ack);
                return;
            }
            if (held != null && seat != null && held.HandleType == type)
            {
                // Asked again while waiting in a room of this kind (a name set and a start in one go ask twice): the same room.
                ack.uiMapId = held.MapId;
                p.Send(MsgEnum.LOGIN_ACK_CLIENT_HANDLE_ROOM_RESULT, ack);
                SendEnterRoom(p, held, seat, type);
                return;
            }
            if (held != null) held.Release(a);
            a.RoomId = 0;
            Room room = Settings.SharedRooms ? _rooms.FirstOrDefault(x => x.HandleType == type && x.CanJoin) : null;
            if (room == null)
            {
                room = new Room(this, _nextRoomId++, type, Settings.Clone());
                _rooms.Add(room);
                Trace("room " + room.Id + " created (map " + room.MapId + ")");
            }
            seat = room.Join(a);
            a.RoomId = room.Id;
            ack.uiMapId = room.MapId;
            p.Send(MsgEnum.LOGIN_ACK_CLIENT_HANDLE_ROOM_RESULT, ack);
            SendEnterRoom(p, room, seat, type);
        }

        void SendEnterRoom(Peer p, Room room, Seat seat, byte type)
        {
            p.Send(MsgEnum.LOGIN_NOTIFY_CLIENT_ENTER_ROOM, new L2CNotifyEnterRoom
            {
                uiRoomId = room.Id, szIP = Host, uiPort = (ushort)RoomPort, byHandleType = type, uiTime = seat.Time, szSign = seat.Sign,
            });
        }

        internal void RoomEnded(Room room)
        {
            foreach (var a in _accounts.Where(x => x.RoomId == room.Id)) a.RoomId = 0;
        }

        internal void AddChat(ChatLine line)
        {
            _chat.Add(line);
            if (_chat.Count > 200) _chat.RemoveAt(0);
        }

        // ---------------------------------------------------------------- room port
        void HandleRoom(Peer p, MsgEnum id, BinaryReader r)
        {
            switch (id)
            {
                case MsgEnum.CLIENT_REQUEST_ENTER_SIMPLE_SCENE:
                {
                    var q = Read<C2GRequestEnterSimpleScene>(r);
                    var room = _rooms.FirstOrDefault(x => x.Id == q.uiRoomId && x.State != RoomState.Ended);
                    var a = _accounts.FirstOrDefault(x => x.Id == q.uiAccountId);
                    var seat = room == null || a == null ? null : room.SeatOf(a);
                    eHandleSimpleSceneResult result;
                    bool leave = q.byHandleType == (byte)RoomHandleType.eRoomQuit;
                    if (room == null) result = eHandleSimpleSceneResult.HandleSimpleSceneResult_NoScene;
                    else if (seat == null) result = eHandleSimpleSceneResult.HandleSimpleSceneResult_NoPlayer;
                    else if (seat.Time != q.uiTime || seat.Sign != q.szSign) result = eHandleSimpleSceneResult.HandleSimpleSceneResult_SignErr;
                    else if (!leave && q.byHandleType != room.HandleType && q.byHandleType != (byte)eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_LEASE_RESET)
                        result = eHandleSimpleSceneResult.HandleSimpleSceneResult_ParamErr;
                    else result = eHandleSimpleSceneResult.HandleSimpleSceneResult_Success;
                    p.Send(MsgEnum.GAME_ACK_CLIENT_ENTER_SIMPLE_SCENE, new G2CAckEnterSimpleSceneResult { uiResult = (byte)result });
                    if (result != eHandleSimpleSceneResult.HandleSimpleSceneResult_Success) return;
                    if (leave)
                    {
                        room.Leave(seat);
                        a.RoomId = 0;
                        if (p.Seat == seat) { p.Seat = null; p.Room = null; }
                        return;
                    }
                    if (seat.Peer != null && seat.Peer != p) seat.Peer.Seat = null;
                    p.Room = room; p.Seat = seat; seat.Peer = p;
                    room.Entered(seat);
                    return;
                }
                case MsgEnum.CLIENT_REQUEST_INVADE_CELL:
                {
                    uint target = r.ReadUInt32();
                    int n = r.ReadUInt16();
                    var ids = new List<uint>();
                    for (int i = 0; i < n; i++) ids.Add(r.ReadUInt32());
                    byte result = p.Seat == null ? (byte)eHandleSimpleSceneResult.HandleSimpleSceneResult_NotInScene : p.Room.Invade(p.Seat, target, ids);
                    p.Send(MsgEnum.GAME_ACK_CLIENT_INVADE_CELL, w => { w.Write(target); w.Write(result); });
                    return;
                }
                case MsgEnum.CLIENT_REQUEST_CHAT:
                {
                    var line = new ChatLine { Channel = r.ReadByte(), ChatType = r.ReadByte(), Content = Wire.Str(r), VoiceId = Wire.Str(r), VoiceTime = r.ReadSingle(), Time = Wire.Now() };
                    if (p.Seat == null) { Trace("chat from a connection not in a room"); return; }
                    p.Room.Chat(p.Seat, line);
                    return;
                }
                default: Trace("room: message " + (uint)id + " not handled"); return;
            }
        }

        // ---------------------------------------------------------------- IM port
        void EnterRelation(Peer p, BinaryReader r)
        {
            var q = Read<C2RRequestEnterRelation>(r);
            var a = _accounts.FirstOrDefault(x => x.Id == q.ubase.uiPlayerId);
            ushort result = a == null ? NoAccount : (a.Sign.Length > 0 && a.Sign == q.szSign && a.Time == q.uiTime) ? LoginOk : SignStale;
            if (result == LoginOk) { p.Account = a; a.ImEntered = true; a.Longitude = q.ubase.fLongitude; a.Latitude = q.ubase.fLatitude; }
            p.Send(MsgEnum.RELATION_ACK_CLIENT_ENTER_RESULT, new R2CAckEnterRelationResult { uiResult = result });
        }

        // ---------------------------------------------------------------- notice over HTTP
        void ServeHttp(TcpClient c)
        {
            try
            {
                using (c)
                {
                    var s = c.GetStream();
                    s.ReadTimeout = 5000;
                    var req = new MemoryStream();
                    var buf = new byte[1024];
                    while (req.Length < 16384)
                    {
                        int n = s.Read(buf, 0, buf.Length);
                        if (n <= 0) break;
                        req.Write(buf, 0, n);
                        if (Encoding.ASCII.GetString(req.ToArray()).Contains("\r\n\r\n")) break;
                    }
                    string line = Encoding.ASCII.GetString(req.ToArray()).Split("\r\n")[0];
                    string[] parts = line.Split(' ');
                    int status = 404; string body = "{\"error\":\"not found\"}";
                    if (parts.Length >= 2 && (parts[0] == "GET" || parts[0] == "HEAD"))
                    {
                        var uri = new Uri("http://host" + parts[1]);
                        if (uri.AbsolutePath == "/notice")
                        {
                            string lang = uri.Query.TrimStart('?').Split('&').Select(kv => kv.Split('=')).Where(kv => kv[0] == "lang" && kv.Length > 1).Select(kv => kv[1]).FirstOrDefault();
                            NoticeInfo n = lang == "cn" ? NoticeCn : NoticeEn;
                            body = JsonSerializer.Serialize(new { id = n.Id, title = n.Title, content = n.Content, repeat = n.Repeat });
                            status = 200;
                        }
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: "
                        + bytes.Length + "\r\nConnection: close\r\n\r\n";
                    s.Write(Encoding.ASCII.GetBytes(head));
                    if (parts[0] != "HEAD") s.Write(bytes);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is UriFormatException) { }
        }
    }

    sealed class Peer
    {
        readonly Server _server;
        readonly TcpClient _tcp;
        readonly object _write = new object();
        volatile bool _closed;
        public readonly string Kind;
        public readonly NetworkStream Stream;
        public Account Account;
        public Room Room;
        public Seat Seat;

        public Peer(Server server, string kind, TcpClient tcp) { _server = server; Kind = kind; _tcp = tcp; Stream = tcp.GetStream(); }

        public void Send(MsgEnum id, CBaseMsg msg) { SendFrame(Wire.Frame(id, msg)); }
        public void Send(MsgEnum id, Action<BinaryWriter> body) { SendFrame(Wire.Frame(id, body)); }

        public void SendFrame(byte[] frame)
        {
            if (_closed) return;
            try { lock (_write) Stream.Write(frame, 0, frame.Length); }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { Close(); }
        }

        public void Close()
        {
            _closed = true;
            try { _tcp.Close(); } catch (Exception) { }
        }
    }
}
