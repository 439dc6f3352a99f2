// Part of the stand-in game server: a room and its match simulation (cells, movers, captures, regeneration, computer players, ranks).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Protocol;

namespace GameServer
{
    public enum RoomState { Waiting, Countdown, Running, Ended }

    public sealed class Seat
    {
        public int Index { get; internal set; }
        public ulong PlayerId { get; internal set; }
        public string Name { get; internal set; }
        public uint Faction { get; internal set; }
        public int Team { get; internal set; }
        public bool IsBot { get; internal set; } = true;
        public Account Account { get; internal set; }
        public bool Entered { get; internal set; }
        public string Sign { get; internal set; } = string.Empty;
        public uint Time { get; internal set; }
        public uint Kills { get; internal set; }
        public uint Attacks { get; internal set; }
        public uint Assists { get; internal set; }
        public bool Connected { get { return Peer != null; } }
        internal Peer Peer;
        internal long NextMoveTick;
    }

    public sealed class Cell
    {
        public uint Id, Type, Power, Shield, ShieldMax, X, Y, Score;
        public ulong Owner;
        public Cell Copy() { return (Cell)MemberwiseClone(); }
    }

    public sealed class Mover
    {
        public uint Id, From, To, Power;
        public ulong Owner;
        public long LaunchTick, ArriveTick;
        public Mover Copy() { return (Mover)MemberwiseClone(); }
    }

    public sealed class Room
    {
        public const uint VersusMap = 1000, MeleeMap = 2001;
        public const ulong Boss1 = 1, Boss2 = 2;
        const byte Cell_ = (byte)EntityType.EntityType_Cell, Room_ = (byte)EntityType.EntityType_Room;
        static readonly uint[] MaxPower = { 20, 40, 60, 120, 180 };
        // slot: seat index, -1 neutral, -11/-12 the versus base camps of team 1/2 (owners 1 and 2).
        static readonly int[,] VersusLayout =
        {   // id, type, slot, power, shield, x, y
            { 1, 4, -11, 60, 30, 200, 400 }, { 2, 4, -12, 60, 30, 1800, 400 },
            { 3, 5, 0, 50, 0, 450, 220 }, { 4, 5, 1, 50, 0, 1550, 220 }, { 5, 5, 2, 50, 0, 450, 580 }, { 6, 5, 3, 50, 0, 1550, 580 },
            { 7, 1, -1, 10, 0, 750, 300 }, { 8, 2, -1, 20, 0, 750, 500 }, { 9, 3, -1, 30, 0, 1000, 400 },
            { 10, 1, -1, 10, 0, 1250, 300 }, { 11, 2, -1, 20, 0, 1250, 500 },
        };
        static readonly int[,] MeleeLayout =
        {
            { 1, 5, 0, 50, 0, 300, 200 }, { 2, 5, 1, 50, 0, 1700, 200 }, { 3, 5, 2, 50, 0, 1000, 700 },
            { 4, 4, -1, 40, 20, 1000, 380 }, { 5, 3, -1, 30, 0, 650, 450 }, { 6, 3, -1, 30, 0, 1350, 450 },
            { 7, 2, -1, 20, 0, 1000, 150 }, { 8, 1, -1, 10, 0, 600, 150 }, { 9, 1, -1, 10, 0, 1400, 150 },
            { 10, 2, -1, 20, 0, 650, 700 }, { 11, 2, -1, 20, 0, 1350, 700 },
        };
        static readonly int[] TeamLabels = { 1, 2, 1, 2, 2, 1, 2, 1, 2, 1 }; // Config.GetTeamLabel
        static readonly uint[] VersusFactions = { 1, 2, 3, 4 }, MeleeFactions = { 1, 2, 4 };

        readonly Server _server;
        readonly Settings _st;
        readonly double _tps;
        readonly List<Seat> _seats = new List<Seat>();
        readonly SortedDictionary<uint, Cell> _cells = new SortedDictionary<uint, Cell>();
        readonly List<Mover> _movers = new List<Mover>();
        long _tick, _countdownTicks, _endTick;
        uint _nextMover = 1001;
        int _captureTeam;
        List<RankLine> _ranks;

        public ulong Id { get; }
        public byte HandleType { get; }
        public uint MapId { get; }
        public bool IsVersus { get; }
        public RoomState State { get; private set; }
        public string EndReason { get; private set; }
        public long Ticks { get { return _tick; } }

        internal Room(Server server, ulong id, byte handleType, Settings st)
        {
            _server = server; _st = st; Id = id; HandleType = handleType;
            _tps = 1000.0 / Math.Max(1, st.TickMs);
            IsVersus = handleType == (byte)eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_BATTLER_MATCH;
            MapId = IsVersus ? VersusMap : MeleeMap;
            uint[] factions = IsVersus ? VersusFactions : MeleeFactions;
            for (int i = 0; i < factions.Length; i++)
            {
                var s = new Seat { Index = i, Faction = factions[i], Team = TeamLabels[factions[i] - 1] };
                MakeBot(s);
                _seats.Add(s);
            }
        }

        // ---------------------------------------------------------------- views for tests
        public IReadOnlyList<Seat> Seats { get { lock (_server.Sync) return _seats.ToList(); } }
        public IReadOnlyList<Cell> Cells { get { lock (_server.Sync) return _cells.Values.Select(c => c.Copy()).ToList(); } }
        public IReadOnlyList<Mover> Movers { get { lock (_server.Sync) return _movers.Select(m => m.Copy()).ToList(); } }
        public Cell GetCell(uint id) { lock (_server.Sync) return _cells.TryGetValue(id, out var c) ? c.Copy() : null; }
        public IReadOnlyList<RankLine> Ranks { get { lock (_server.Sync) return _ranks?.ToList(); } }
        public double SecondsLeft
        {
            get
            {
                lock (_server.Sync)
                    return State == RoomState.Running ? (_endTick - _tick) / _tps : State == RoomState.Countdown ? _countdownTicks / _tps : 0;
            }
        }

        // Arranges a cell (tests); the change is pushed to the room as 3055 when the match runs.
        public void SetCell(uint id, ulong owner, uint power, uint shield)
        {
            lock (_server.Sync)
            {
                if (!_cells.TryGetValue(id, out var c)) throw new ArgumentException("no cell " + id);
                var before = c.Copy();
                c.Owner = owner; c.Power = power; c.Shield = shield; c.ShieldMax = Math.Max(c.ShieldMax, shield);
                if (State == RoomState.Running) PushChanges(before, c);
            }
        }

        public void EndNow()
        {
            lock (_server.Sync)
            {
                if (State == RoomState.Running) End("ended by the host");
                else if (State != RoomState.Ended) Stop("ended by the host");
            }
        }

        // ---------------------------------------------------------------- seats (called under Server.Sync)
        internal bool CanJoin
        {
            get
            {
                bool open = State == RoomState.Waiting || (State == RoomState.Countdown && _countdownTicks >= _tps);
                return open && _seats.Any(s => s.Account == null);
            }
        }

        internal Seat SeatOf(Account a) { return a == null ? null : _seats.FirstOrDefault(s => s.Account == a); }

        internal Seat Join(Account a)
        {
            var s = _seats.First(x => x.Account == null);
            s.Account = a; s.IsBot = false; s.Entered = false;
            s.PlayerId = a.Id; s.Name = a.DisplayName;
            s.Time = Wire.Now();
            s.Sign = _server.NewSign("room:" + Id + ":" + a.Id + ":" + s.Time);
            return s;
        }

        void MakeBot(Seat s)
        {
            if (s.Peer != null) s.Peer.Seat = null;
            s.Peer = null; s.Account = null; s.IsBot = true; s.Entered = false; s.Sign = string.Empty;
            s.PlayerId = 100 + (ulong)s.Index + 1; s.Name = "Bot" + (s.Index + 1);
        }

        // A new room request while this one has not started: the seat goes back to a computer player.
        internal void Release(Account a)
        {
            var s = SeatOf(a);
            if (s == null) return;
            if (State == RoomState.Running) { LeaveRunning(s); return; }
            MakeBot(s);
            if (!_seats.Any(x => x.Account != null)) Stop("no player left");
        }

        internal void Leave(Seat s)
        {
            if (State == RoomState.Running) LeaveRunning(s);
            else { MakeBot(s); if (!_seats.Any(x => x.Account != null)) Stop("no player left"); }
        }

        void LeaveRunning(Seat s)
        {
            // A computer player takes over the cells (same player id).
            if (s.Peer != null) s.Peer.Seat = null;
            s.Peer = null; s.Account = null; s.IsBot = true;
            s.NextMoveTick = _tick + (long)(_st.BotPeriod * _tps);
            if (!_seats.Any(x => x.Account != null)) Stop("no player left");
        }

        internal void Entered(Seat s)
        {
            s.Entered = true;
            if (State == RoomState.Waiting)
            {
                State = RoomState.Countdown;
                _countdownTicks = (long)Math.Round(_st.CountdownSeconds * _tps);
            }
            if (State == RoomState.Countdown)
                s.Peer.Send(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, w => Info(w, (uint)Id, Room_, 121, (ulong)Math.Ceiling(_countdownTicks / _tps)));
            else if (State == RoomState.Running)
            {
                s.Peer.SendFrame(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE, w => WriteEnter(w, _cells.Values, true)));
                s.Peer.Send(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, w => Info(w, (uint)Id, Room_, 120, (ulong)Math.Max(0, Math.Ceiling((_endTick - _tick) / _tps))));
            }
        }

        // ---------------------------------------------------------------- simulation
        internal void Tick()
        {
            if (State == RoomState.Countdown) { if (--_countdownTicks <= 0) Start(); return; }
            if (State != RoomState.Running) return;
            _tick++;
            foreach (var m in _movers.Where(m => m.ArriveTick <= _tick).OrderBy(m => m.ArriveTick).ThenBy(m => m.Id).ToList())
            {
                Land(m);
                if (State != RoomState.Running) return;
            }
            if (_tick % (long)Math.Max(1, Math.Round(_tps)) == 0) Regenerate();
            foreach (var s in _seats.Where(s => s.IsBot && s.NextMoveTick <= _tick))
            {
                s.NextMoveTick += Math.Max(1, (long)Math.Round(_st.BotPeriod * _tps));
                BotMove(s);
            }
            if (_tick >= _endTick) End("time up");
            else if (Sides().Count <= 1) End("one side left");
        }

        void Start()
        {
            foreach (var s in _seats.Where(s => !s.IsBot && !s.Entered))
            {
                if (s.Account != null) s.Account.RoomId = 0;
                MakeBot(s);
            }
            if (!_seats.Any(x => x.Account != null)) { Stop("no player entered"); return; }
            int[,] layout = IsVersus ? VersusLayout : MeleeLayout;
            for (int i = 0; i < layout.GetLength(0); i++)
            {
                int slot = layout[i, 2];
                ulong owner = slot == -11 ? Boss1 : slot == -12 ? Boss2 : slot >= 0 ? _seats[slot].PlayerId : 0;
                var c = new Cell
                {
                    Id = (uint)layout[i, 0], Type = (uint)layout[i, 1], Owner = owner, Power = (uint)layout[i, 3],
                    Shield = (uint)layout[i, 4], ShieldMax = (uint)layout[i, 4], X = (uint)layout[i, 5], Y = (uint)layout[i, 6],
                };
                c.Score = c.Type * 10;
                _cells[c.Id] = c;
            }
            foreach (var s in _seats) s.NextMoveTick = (long)Math.Round((_st.BotFirstDelay + s.Index) * _tps);
            _tick = 0;
            _endTick = (long)Math.Round(_st.MatchSeconds * _tps);
            State = RoomState.Running;
            _server.Trace("room " + Id + " starts: " + string.Join(", ", _seats.Select(s => s.Name + (s.IsBot ? " (computer)" : ""))));
            Broadcast(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE, w => WriteEnter(w, _cells.Values, true)));
            Broadcast(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, w => Info(w, (uint)Id, Room_, 120, _st.MatchSeconds)));
        }

        internal byte Invade(Seat s, uint target, List<uint> sources)
        {
            if (State != RoomState.Running) return (byte)eHandleSimpleSceneResult.HandleSimpleSceneResult_NoBegin;
            if (!_cells.TryGetValue(target, out var t)) return (byte)eHandleSimpleSceneResult.HandleSimpleSceneResult_NoCell;
            var sent = new List<Mover>();
            var from = new List<Cell>();
            foreach (uint id in sources.Distinct())
            {
                if (id == target || !_cells.TryGetValue(id, out var c) || c.Owner != s.PlayerId) continue;
                uint p = c.Power / 2;
                if (p == 0) continue;
                c.Power -= p;
                double dist = Math.Sqrt(Math.Pow((double)c.X - t.X, 2) + Math.Pow((double)c.Y - t.Y, 2));
                long travel = Math.Max(1, (long)Math.Ceiling(dist / Math.Max(1, _st.MoverSpeed) * _tps));
                sent.Add(new Mover { Id = _nextMover++, From = id, To = target, Power = p, Owner = s.PlayerId, LaunchTick = _tick, ArriveTick = _tick + travel });
                from.Add(c);
            }
            if (sent.Count == 0) return (byte)eHandleSimpleSceneResult.HandleSimpleSceneResult_NoSelfCell;
            _movers.AddRange(sent);
            s.Attacks += (uint)sent.Count;
            Broadcast(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE, w => WriteMovers(w, sent)));
            foreach (var c in from) Broadcast(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, w => Info(w, c.Id, Cell_, (byte)CellProperty.CurPower, c.Power)));
            return (byte)eHandleSimpleSceneResult.HandleSimpleSceneResult_Success;
        }

        void Land(Mover m)
        {
            _movers.Remove(m);
            var t = _cells[m.To];
            var before = t.Copy();
            var seat = _seats.FirstOrDefault(x => x.PlayerId == m.Owner);
            if (Friendly(t.Owner, m.Owner))
            {
                t.Power += m.Power;
                if (t.Owner != m.Owner && seat != null) seat.Assists++;
            }
            else
            {
                uint left = m.Power, absorbed = Math.Min(t.Shield, left);
                t.Shield -= absorbed; left -= absorbed;
                if (left > t.Power) { t.Owner = m.Owner; t.Power = left - t.Power; if (seat != null) seat.Kills++; }
                else t.Power -= left;
            }
            PushChanges(before, t, true);
            Broadcast(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_LEAVE_SCENE, w => { w.Write(m.Id); w.Write(Cell_); }));
            if (IsVersus && (t.Id == 1 || t.Id == 2) && t.Owner != before.Owner && Side(t.Owner) != (long)t.Id)
            {
                _captureTeam = (int)Side(t.Owner);
                End("base camp " + t.Id + " taken");
            }
        }

        void Regenerate()
        {
            foreach (var c in _cells.Values.Where(c => c.Owner != 0))
            {
                var before = c.Copy();
                uint max = MaxPower[Math.Clamp((int)c.Type, 1, 5) - 1];
                if (c.Power < max) c.Power = Math.Min(max, c.Power + _st.RegenPerSecond);
                else if (c.Power > max) c.Power -= 1;
                if (c.Type == 4 && c.Shield < c.ShieldMax) c.Shield += 1;
                PushChanges(before, c);
            }
        }

        void BotMove(Seat s)
        {
            var src = _cells.Values.Where(c => c.Owner == s.PlayerId).OrderByDescending(c => c.Power).ThenBy(c => c.Id).FirstOrDefault();
            if (src == null || src.Power < _st.BotMinPower) return;
            var target = _cells.Values.Where(c => !Friendly(c.Owner, s.PlayerId))
                .OrderBy(c => c.Power + c.Shield).ThenBy(c => Math.Pow((double)c.X - src.X, 2) + Math.Pow((double)c.Y - src.Y, 2)).ThenBy(c => c.Id)
                .FirstOrDefault();
            if (target != null) Invade(s, target.Id, new List<uint> { src.Id });
        }

        // Versus: team label (bases of owners 1 and 2 count for teams 1 and 2); melee: the player. 0 = nobody.
        long Side(ulong owner)
        {
            if (owner == 0) return 0;
            if (!IsVersus) return (long)owner;
            if (owner == Boss1 || owner == Boss2) return (long)owner;
            var s = _seats.FirstOrDefault(x => x.PlayerId == owner);
            return s == null ? (long)owner : s.Team;
        }

        bool Friendly(ulong a, ulong b) { return a != 0 && b != 0 && Side(a) == Side(b); }

        HashSet<long> Sides()
        {
            var sides = new HashSet<long>(_cells.Values.Where(c => c.Owner != 0).Select(c => Side(c.Owner)));
            foreach (var m in _movers) sides.Add(Side(m.Owner));
            return sides;
        }

        void End(string reason)
        {
            var lines = new List<RankLine>();
            int winTeam = 0;
            if (IsVersus)
            {
                winTeam = _captureTeam;
                if (winTeam == 0)
                {
                    var score = new[] { 1, 2 }.Select(team => new
                    {
                        team,
                        cells = _cells.Values.Count(c => c.Owner != 0 && Side(c.Owner) == team),
                        power = _cells.Values.Where(c => c.Owner != 0 && Side(c.Owner) == team).Sum(c => (long)c.Power),
                    }).ToList();
                    int cmp = score[0].cells != score[1].cells ? score[0].cells.CompareTo(score[1].cells) : score[0].power.CompareTo(score[1].power);
                    winTeam = cmp > 0 ? 1 : cmp < 0 ? 2 : 0;
                }
            }
            foreach (var s in _seats)
            {
                var own = _cells.Values.Where(c => c.Owner == s.PlayerId).ToList();
                uint power = (uint)own.Sum(c => (long)c.Power);
                lines.Add(new RankLine
                {
                    PlayerId = s.PlayerId, Name = s.Name, Kills = s.Kills, Cells = (uint)own.Count, Score = (uint)own.Count * 10 + s.Kills * 5 + power / 10,
                    Faction = (int)s.Faction, Level = s.Account?.Level ?? 1, Attacks = s.Attacks, Assists = s.Assists, HeadId = s.Account?.HeadId ?? 0,
                });
            }
            lines = lines.OrderByDescending(l => l.Score).ThenByDescending(l => l.PlayerId).ToList();
            for (int i = 0; i < lines.Count; i++)
            {
                var l = lines[i];
                var s = _seats.First(x => x.PlayerId == l.PlayerId);
                bool win = IsVersus ? winTeam != 0 && s.Team == winTeam : i == 0;
                bool draw = IsVersus && winTeam == 0;
                l.ResultFlag = win ? 1u : 0u;
                l.CupChange = win ? 10 : draw ? 0 : -5;
                if (s.Account != null)
                {
                    var a = s.Account;
                    a.CupNum = (uint)Math.Max(0, (long)a.CupNum + l.CupChange);
                    a.Exp += win ? 20u : 10u;
                    l.CupNum = a.CupNum; l.Exp = (int)a.Exp;
                }
            }
            _ranks = lines;
            Broadcast(Wire.Frame(MsgEnum.GAME_ACK_CLIENT_RANK_INFO, w => Server.WriteRanks(w, lines)));
            Stop(reason);
        }

        void Stop(string reason)
        {
            State = RoomState.Ended;
            EndReason = reason;
            _movers.Clear();
            _server.RoomEnded(this);
            _server.Trace("room " + Id + " ended: " + reason);
        }

        internal void Chat(Seat s, ChatLine line)
        {
            line.RoomId = Id; line.PlayerId = s.PlayerId; line.Name = s.Name;
            line.Relayed = line.Channel != (byte)ChatChannelType.ChatChannel_GM;
            _server.AddChat(line);
            if (!line.Relayed) return;
            Broadcast(Wire.Frame(MsgEnum.GAME_ACK_CLIENT_CHAT, w =>
            {
                w.Write(line.PlayerId); Wire.Str(w, line.Name); w.Write(line.Time); w.Write(line.Channel); w.Write(line.ChatType);
                Wire.Str(w, line.Content); Wire.Str(w, line.VoiceId); w.Write(line.VoiceTime);
            }));
        }

        // ---------------------------------------------------------------- bodies
        void Broadcast(byte[] frame) { foreach (var s in _seats.Where(s => s.Peer != null).ToList()) s.Peer.SendFrame(frame); }

        static void Info(BinaryWriter w, uint entity, byte type, byte index, ulong value) { w.Write(entity); w.Write(type); w.Write(index); w.Write(value); }

        void PushChanges(Cell before, Cell c, bool power = false)
        {
            if (c.Shield != before.Shield) Broadcast(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, w => Info(w, c.Id, Cell_, (byte)CellProperty.Shield, c.Shield)));
            if (c.Owner != before.Owner) Broadcast(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, w => Info(w, c.Id, Cell_, (byte)CellProperty.OwnerId, c.Owner)));
            if (power || c.Power != before.Power) Broadcast(Wire.Frame(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, w => Info(w, c.Id, Cell_, (byte)CellProperty.CurPower, c.Power)));
        }

        static stPosition Pos(uint x, uint y) { return new stPosition { x = x, y = y, z = 0 }; }

        void WriteEnter(BinaryWriter w, IEnumerable<Cell> cells, bool players)
        {
            var list = cells.ToList();
            w.Write(MapId);
            w.Write((ushort)list.Count);
            foreach (var c in list)
                new stCellEntity
                {
                    uiOwnerId = c.Owner, uiEntityId = c.Id, uiCellNum = c.Power, uiCellType = c.Type, uiCellScore = c.Score,
                    uiShield = c.Shield, uiShieldMax = c.ShieldMax, curPos = Pos(c.X, c.Y), destPos = Pos(c.X, c.Y),
                }.Write(w);
            if (!players) { w.Write((ushort)0); return; }
            w.Write((ushort)_seats.Count);
            foreach (var s in _seats)
                new stBaseAvatarInfo
                {
                    uiPlayerId = s.PlayerId, szName = s.Name, uiLevel = s.Account?.Level ?? 1, uiSex = s.Account?.Sex ?? 0,
                    uiWeaponId = s.Account?.WeaponId ?? 0, uiClothesId = s.Account?.ClothesId ?? 30010010, uiHeadId = s.Account?.HeadId ?? 0,
                    uiRank = s.Account?.Rank ?? 1, uiCupNum = s.Account?.CupNum ?? 0, uiFaction = s.Faction,
                }.Write(w);
        }

        void WriteMovers(BinaryWriter w, List<Mover> movers)
        {
            w.Write(MapId);
            w.Write((ushort)movers.Count);
            foreach (var m in movers)
            {
                var a = _cells[m.From]; var t = _cells[m.To];
                new stCellEntity
                {
                    uiOwnerId = m.Owner, uiEntityId = m.Id, uiCellNum = m.Power, uiCellType = 0, uiInvaderId = m.From, uiTargetId = m.To,
                    curPos = Pos(a.X, a.Y), destPos = Pos(t.X, t.Y),
                }.Write(w);
            }
            w.Write((ushort)0);
        }
    }
}
