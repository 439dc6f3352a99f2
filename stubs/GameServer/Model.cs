// Part of the stand-in game server: the state it keeps (accounts, settings, chat lines, notices) and the wire helpers.
using System;
using System.IO;
using Protocol;

namespace GameServer
{
    public sealed class Account
    {
        public ulong Id { get; internal set; }
        public string Name { get; internal set; }
        public string Password { get; set; }
        public string OpenId { get; internal set; }
        public string Nickname { get; set; } = string.Empty;
        public ushort Level { get; set; } = 1;
        public uint Exp { get; set; }
        public uint GuideCount { get; set; }
        public byte Sex { get; set; }
        public uint Gold { get; set; } = 1000;
        public uint Diamond { get; set; }
        public uint CupNum { get; set; }
        public uint Rank { get; set; } = 1;
        public uint WeaponId { get; set; }
        public uint ClothesId { get; set; } = 30010010;
        public uint HeadId { get; set; }
        // The missile speed attribute (1035): times the client's Config.MissileSpeedParam it gives about 10 world
        // units a second, the movers' speed (Settings.MoverSpeed / 20).
        public uint Speed { get; set; } = 2026;
        // The last login's sign and time: 1013, the IM enter and nothing else check them.
        public string Sign { get; set; } = string.Empty;
        public uint Time { get; set; }
        public bool Entered { get; internal set; }
        public bool ImEntered { get; internal set; }
        public float Longitude { get; internal set; }
        public float Latitude { get; internal set; }
        // The room the account holds a seat in (0 = none).
        public ulong RoomId { get; internal set; }
        public int RefusedReceipts { get; internal set; }
        public string DisplayName { get { return string.IsNullOrEmpty(Nickname) ? Name : Nickname; } }
    }

    public sealed class Settings
    {
        public int TickMs = 100;
        public double CountdownSeconds = 3;
        public uint MatchSeconds = 120;
        public double MoverSpeed = 200;      // protocol units per second (the client divides by 20: 10 world units/s)
        public uint RegenPerSecond = 5;      // like SphereModel.Update: +5/s below MaxPower, -1/s above
        public double BotFirstDelay = 3;     // seconds after the start before the first computer move
        public double BotPeriod = 4;         // seconds between two moves of one computer player
        public uint BotMinPower = 10;        // a computer player attacks only from a cell with at least this power
        public bool SharedRooms = true;      // a new request joins a room still counting down when it has a free seat
        public Settings Clone() { return (Settings)MemberwiseClone(); }
    }

    public sealed class ChatLine
    {
        public ulong RoomId, PlayerId;
        public string Name, Content, VoiceId;
        public uint Time;
        public byte Channel, ChatType;
        public float VoiceTime;
        public bool Relayed;
    }

    public sealed class NoticeInfo
    {
        public string Id, Title, Content;
        public int Repeat;
    }

    public sealed class RankLine
    {
        public ulong PlayerId;
        public string Name;
        public uint Kills, Cells, Score, CupNum, Attacks, Assists, HeadId, ResultFlag;
        public int CupChange, Faction, Level, Exp;

        internal void Write(BinaryWriter w)
        {
            w.Write(PlayerId); Wire.Str(w, Name); w.Write(Kills); w.Write(Cells); w.Write(Score); Wire.Str(w, string.Empty);
            w.Write(CupNum); w.Write(CupChange); w.Write(0); w.Write(Faction); w.Write(Level); w.Write(Exp); w.Write(0);
            w.Write(ResultFlag); w.Write(Attacks); w.Write(Assists); w.Write(HeadId);
        }
    }

    static class Wire
    {
        public static void Str(BinaryWriter w, string s) { Utility.Write(s, w, false); }
        public static string Str(BinaryReader r) { return Utility.ReadString(r, false); }
        public static uint Now() { return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        public static byte[] Frame(MsgEnum id, Action<BinaryWriter> body)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(0u); w.Write((uint)id);
            body?.Invoke(w);
            w.Flush();
            byte[] bytes = ms.ToArray();
            BitConverter.GetBytes((uint)(bytes.Length - 4)).CopyTo(bytes, 0);
            return bytes;
        }

        public static byte[] Frame(MsgEnum id, CBaseMsg msg) { return Frame(id, msg.Write); }
    }
}
