/*
 * Defines the binary wire formats for chat, chat-room, ranking, scene and version messages. Each
 * message class reads or writes its fields directly with a BinaryReader or BinaryWriter, and
 * strings go through Utility with the flag false. List payloads are written as a ushort count
 * followed by that many records. Several classes carry only a Read or only a Write body, which
 * shows the direction each message travels. A reader must consume fields in exactly the order the
 * sender wrote them, because the stream has no field tags.
 */
using System.Collections.Generic;
using System.IO;
namespace Protocol {
/// <summary>
/// A message record made of five 8-byte ids, two 4-byte times, three single bytes and a trailing
/// string.
/// </summary>
public class stMessage : CBaseMsg{
public ulong uiMessageId;
public ulong uiParentId;
public ulong uiAncestorId;
public ulong uiSenderId;
public ulong uiReceiverId;
public uint uiExpireTime;
public uint uiDeliverTime;
public byte uiType;
public byte uiStatus;
public byte uiBroadCast;
public string szMsg;
#region Read&Write
/// <summary>
/// Write and Read must keep the same field order. Moving a field in one without the other shifts
/// every later field on the other side.
/// </summary>
public override void Write(BinaryWriter bw)
{
    bw.Write(uiMessageId);
    bw.Write(uiParentId);
    bw.Write(uiAncestorId);
    bw.Write(uiSenderId);
    bw.Write(uiReceiverId);
    bw.Write(uiExpireTime);
    bw.Write(uiDeliverTime);
    bw.Write(uiType);
    bw.Write(uiStatus);
    bw.Write(uiBroadCast);
    Utility.Write(szMsg, bw, false);
}

public override void Read(BinaryReader br)
{
    uiMessageId = br.ReadUInt64();
    uiParentId = br.ReadUInt64();
    uiAncestorId = br.ReadUInt64();
    uiSenderId = br.ReadUInt64();
    uiReceiverId = br.ReadUInt64();
    uiExpireTime = br.ReadUInt32();
    uiDeliverTime = br.ReadUInt32();
    uiType = br.ReadByte();
    uiStatus = br.ReadByte();
    uiBroadCast = br.ReadByte();
    szMsg = Utility.ReadString(br, false);
}
#endregion
}
/// <summary>
/// Each list class holds records that are read from a ushort count followed by that many records.
/// </summary>
public class stMessageList : List<stMessage> {
	public void Read(BinaryReader br) {
		// The count is a ushort, so one list holds at most 65535 records. Read appends to whatever
		// the list already holds and does not clear it first.
		ushort usRecords = br.ReadUInt16();
		for (ushort i = 0; i < usRecords; ++i)
		{
			stMessage record = new stMessage();
			record.Read(br);
			Add(record);
		}
	}
}
/// <summary>
/// A chat-room record. Its name string sits second, between the room id and the image id, so the
/// string's length decides where every later field starts.
/// </summary>
public class stChatRoom : CBaseMsg {
public uint m_roomId;
public string m_roomName;
public uint m_roomImage;
public byte m_roomType;
public ulong m_ownerId;
public uint m_creatTime;
public uint m_maxMembers;
public uint m_curMembers;
public uint m_areaId;
#region Read&Write
public override void Write(BinaryWriter bw)
{
    bw.Write(m_roomId);
    Utility.Write(m_roomName, bw, false);
    bw.Write(m_roomImage);
    bw.Write(m_roomType);
    bw.Write(m_ownerId);
    bw.Write(m_creatTime);
    bw.Write(m_maxMembers);
    bw.Write(m_curMembers);
    bw.Write(m_areaId);
}

public override void Read(BinaryReader br)
{
    m_roomId = br.ReadUInt32();
    m_roomName = Utility.ReadString(br, false);
    m_roomImage = br.ReadUInt32();
    m_roomType = br.ReadByte();
    m_ownerId = br.ReadUInt64();
    m_creatTime = br.ReadUInt32();
    m_maxMembers = br.ReadUInt32();
    m_curMembers = br.ReadUInt32();
    m_areaId = br.ReadUInt32();
}
#endregion
}
public class chatRoomList : List<stChatRoom> {
	public void Read(BinaryReader br) {
		ushort usRecords = br.ReadUInt16();
		for (ushort i = 0; i < usRecords; ++i)
		{
			stChatRoom record = new stChatRoom();
			record.Read(br);
			Add(record);
		}
	}
}
/// <summary>
/// The count prefix matches the other list classes, and each entry is a fixed 8-byte ulong.
/// </summary>
public class accountList : List<ulong> {
	public void Read(BinaryReader br) {
		ushort usRecords = br.ReadUInt16();
		for (ushort i = 0; i < usRecords; ++i)
		{
			ulong record = br.ReadUInt64();
			Add(record);
		}
	}
	public void Write(BinaryWriter bw) {
		// Count is cast to ushort so the prefix has the same 2-byte width that Read expects.
		bw.Write((ushort)Count);
		foreach (ulong record in this)
		{
			bw.Write(record);
		}
	}
}
/// <summary>
/// The same layout as accountList, but with 4-byte uint entries.
/// </summary>
public class intList : List<uint> {
	public void Read(BinaryReader br) {
		ushort usRecords = br.ReadUInt16();
		for (ushort i = 0; i < usRecords; ++i)
		{
			uint record = br.ReadUInt32();
			Add(record);
		}
	}
	public void Write(BinaryWriter bw) {
		bw.Write((ushort)Count);
		foreach (uint record in this)
		{
			bw.Write(record);
		}
	}
}
/// <summary>
/// One player's row in a ranking list. Only Read carries fields, and two strings are read between
/// fixed-width numbers.
/// </summary>
public class stPlayerRankInfo : System.IComparable {
//系统id
public ulong    uiOwnerId;
//显示名字
public string  name;
//杀死数
public uint    killNum;
//被杀数
public uint    cellNum;
//积分
public uint    score;
//军衔名
public string	rankName;
//军功
public uint     scupNum;
public int 		cupChange;
public int 		rankChange;
public int 		faction;
public int 		level;
public int 		exp;
public int 		star;
public uint     resultFlag;
public uint attackNum;
public uint assistNum;
public uint headid;
public stPlayerRankInfo() {
}
#region Read&Write
/// <summary>
/// The fields arrive in this order: id, name, three uints, the rank name, then the numeric fields.
/// Both strings must be read at exactly these points for the later fields to line up.
/// </summary>
public void Read(BinaryReader br)
{
    uiOwnerId = br.ReadUInt64();
    name = Utility.ReadString(br, false);
    killNum = br.ReadUInt32();
    cellNum = br.ReadUInt32();
    score = br.ReadUInt32();
	rankName = Utility.ReadString(br, false);
	scupNum = br.ReadUInt32();
    cupChange = br.ReadInt32();
    rankChange = br.ReadInt32();
    faction = br.ReadInt32();
    level = br.ReadInt32();
    exp = br.ReadInt32();
	star = br.ReadInt32();
	resultFlag = br.ReadUInt32();
	attackNum = br.ReadUInt32();
	assistNum = br.ReadUInt32();
	headid = br.ReadUInt32();
}

public void Write(BinaryWriter bw)
{
}
#endregion
   /// <summary>
   /// Orders by score from high to low, then by uiOwnerId from high to low. The argument must be a
   /// stPlayerRankInfo, because the result of the as cast is used without a null check.
   /// </summary>
   public int CompareTo(object obj)      
    {
        stPlayerRankInfo info = obj as stPlayerRankInfo;
        // Negating the comparison gives descending order. For scores 50 and 30, 50.CompareTo(30)
        // is 1, which is negated to -1, so the 50 entry sorts first.
        int c = -score.CompareTo(info.score);
        if(c == 0)
        {
            c = -uiOwnerId.CompareTo(info.uiOwnerId);
        }
        return c;
    }
   /// <summary>
   /// Null entries sort after all non-null ones. Otherwise the order is score descending, then
   /// killNum descending.
   /// </summary>
   public static int CompareByScore(stPlayerRankInfo info1, stPlayerRankInfo info2) {
	if (info1 == null) {
		if (info2 == null) {
		    return 0;
		}

		return 1;
	}

	if (info2 == null) {
		return -1;
	}

	// Comparing info2 to info1 reverses the order without negating. For info1.score 10 and
	// info2.score 20 the result is 1, so info1 sorts after info2.
	int c = info2.score.CompareTo(info1.score);
	if (c == 0) {
		    c = info2.killNum.CompareTo(info1.killNum);
	}

	// If score and killNum are both equal this returns 0, and List.Sort is unstable, so the
	// relative order of such entries may change.
	return c;
    }
}
/// <summary>
/// A chat line received from the server. Read takes the sender, the time and the channel bytes,
/// then content and voiceid as strings, then voicetime as a 4-byte float.
/// </summary>
public class G2CAckClientChat : CBaseMsg {
public ulong playerid;
public string name;
public uint time;
public byte channel;
public byte chattype;
public string content;
public string voiceid;
public float voicetime;
#region Read&Write
public override void Write(BinaryWriter bw)
{
}

public override void Read(BinaryReader br)
{
    playerid = br.ReadUInt64();
    name = Utility.ReadString(br, false);
    time = br.ReadUInt32();
    channel = br.ReadByte();
    chattype = br.ReadByte();
    content = Utility.ReadString(br, false);
    voiceid = Utility.ReadString(br, false);
    voicetime = br.ReadSingle();
}
#endregion
}
/// <summary>
/// Sends channel, chattype, two strings and a float, without the sender fields that
/// G2CAckClientChat reads.
/// </summary>
public class C2GRequestChat : CBaseMsg {
public byte channel;
public byte chattype;
public string content;
public string voiceid;
public float voicetime;
#region Read&Write
public override void Write(BinaryWriter bw)
{
    bw.Write(channel);
    bw.Write(chattype);
    Utility.Write(content, bw, false);
    Utility.Write(voiceid, bw, false);
    bw.Write(voicetime);
}

public override void Read(BinaryReader br)
{
}
#endregion
}
/// <summary>
/// Inherits the whole layout, so its payload is parsed exactly like G2CAckClientRankInfo.
/// </summary>
public class L2CAckClientRankInfo : G2CAckClientRankInfo {
}
public class G2CAckClientRankInfo : CBaseMsg {
public List<stPlayerRankInfo> rankInfo = new List<stPlayerRankInfo>();
#region Read&Write
public override void Write(BinaryWriter bw)
{
}

/// <summary>
/// A ushort count followed by that many stPlayerRankInfo records, appended to rankInfo.
/// </summary>
public override void Read(BinaryReader br)
{
    ushort rankInfoSize = br.ReadUInt16();
    for (int i = 0; i < rankInfoSize; ++i)
    {
        stPlayerRankInfo info = new stPlayerRankInfo();
        info.Read(br);
        rankInfo.Add(info);
    }
}
#endregion
}
public class G2CAckClientInvadeCell : CBaseMsg {
//目标ID（建筑ID）
public uint uiTargetId;
public byte byResult;
#region Read&Write
public override void Write(BinaryWriter bw)
{
}

public override void Read(BinaryReader br)
{
    uiTargetId = br.ReadUInt32();
    byResult = br.ReadByte();
}
#endregion
}
public class C2GRequestInvadeCell : CBaseMsg {
//目标id
public uint uiTargetId;
//出战阵型
public List<uint> vInvaders = new List<uint>();
#region Read&Write
/// <summary>
/// The target id comes first, then vInvaders as a ushort count and its uint entries. The count is
/// taken once, so the loop writes exactly the number it announced.
/// </summary>
public override void Write(BinaryWriter bw)
{
    bw.Write(uiTargetId);
    ushort vInvadersCount = (ushort)vInvaders.Count;
    bw.Write(vInvadersCount);
    for (ushort i = 0; i < vInvadersCount; ++i)
    {
        bw.Write(vInvaders[i]);
    }
}

public override void Read(BinaryReader br)
{
}
#endregion
}
public class G2CNotifyEntityEnterScene : CBaseMsg {
public uint uiMapId;
public List<stCellEntity> cells = new List<stCellEntity>();
public List<stBaseAvatarInfo> players = new List<stBaseAvatarInfo>();
#region Read&Write
public override void Write(BinaryWriter bw)
{
}

/// <summary>
/// Two lists follow the map id, each with its own ushort count. cellsSize is reused to hold the
/// second count, which is the number of players.
/// </summary>
public override void Read(BinaryReader br)
{
    uiMapId = br.ReadUInt32();
    ushort cellsSize = br.ReadUInt16();
    for (int i = 0; i < cellsSize; ++i)
    {
        stCellEntity ent = new stCellEntity();
        ent.Read(br);
        cells.Add(ent);
    }
    cellsSize = br.ReadUInt16();
    for (int i = 0; i < cellsSize; ++i)
    {
        stBaseAvatarInfo player = new stBaseAvatarInfo();
        player.Read(br);
        players.Add(player);
    }
}
#endregion
}
public class G2CNotifyEntityLeaveScene : CBaseMsg {
public uint uiEntityId;
public byte byType;
#region Read&Write
public override void Write(BinaryWriter bw)
{
}

public override void Read(BinaryReader br)
{
    uiEntityId = br.ReadUInt32();
    byType = br.ReadByte();
}
#endregion
}
/// <summary>
/// Carries one value for one entity, identified by its type and a byte index, in an 8-byte field.
/// </summary>
public class G2CNotifyEntityInfo : CBaseMsg {
//目标个体Id
public uint uiEntityId;
//个体类型
public byte byType;
//索引位置
public byte byIndex;
//数值
public ulong uiValue;
#region Read&Write
public override void Write(BinaryWriter bw)
{
}

public override void Read(BinaryReader br)
{
    uiEntityId = br.ReadUInt32();
    byType = br.ReadByte();
    byIndex = br.ReadByte();
    uiValue = br.ReadUInt64();
}
#endregion
}
public class C2GRequestHandleSimpleScene : CBaseMsg {
public byte byHandleType;
public uint uiMapId;
/// <summary>
/// An alias for uiMapId. Setting either one changes the single value that Write sends.
/// </summary>
public uint uiSceneId {get{return uiMapId;}set{uiMapId=value;}}
#region Read&Write
public override void Write(BinaryWriter bw)
{
    bw.Write(byHandleType);
    bw.Write(uiMapId);
}

public override void Read(BinaryReader br)
{
    byHandleType = br.ReadByte();
    uiMapId = br.ReadUInt32();
}
#endregion
}
public class G2CSendAvatarInfo : CBaseMsg {
public uint uiServerTime;
public byte uiTimeZone;
public stAvatarInfo AvatarInfo = new stAvatarInfo();
#region Read&Write
public override void Write(BinaryWriter bw)
{
}

/// <summary>
/// The avatar block is read first, before the server time and time zone, even though it is declared
/// after them. The reads follow the order on the wire, not the order of the declarations.
/// </summary>
public override void Read(BinaryReader br)
{
    AvatarInfo.Read(br);
    uiServerTime = br.ReadUInt32();
    uiTimeZone = br.ReadByte();
}
#endregion
}
/// <summary>
/// Two ushorts sent in the order ExpansionSetId then MainId, and read back in the same order.
/// </summary>
public class C2LVersionId : CBaseMsg {
public ushort ExpansionSetId;
public ushort MainId;
#region Read&Write
public override void Write(BinaryWriter bw)
{
    bw.Write(ExpansionSetId);
    bw.Write(MainId);
}

public override void Read(BinaryReader br)
{
    ExpansionSetId = br.ReadUInt16();
    MainId = br.ReadUInt16();
}
#endregion
}
public class L2CCheckVersionResult : CBaseMsg {
public byte uiResult;
#region Read&Write
public override void Write(BinaryWriter bw)
{
    bw.Write(uiResult);
}

public override void Read(BinaryReader br)
{
    uiResult = br.ReadByte();
}
#endregion
}
}
