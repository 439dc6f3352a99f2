/*
 * Defines binary records for team management, team chat, team battles and player, item, rank, cell
 * and relationship data. Every record class derives from CBaseMsg and overrides Write and Read to
 * move its fields through a BinaryWriter or BinaryReader in a fixed order and width. A peer must
 * read a record with exactly the sequence the writer used, because a moved or resized field shifts
 * every byte after it. Nested records call the inner record's Write or Read inline, and the
 * List-derived collection types read a 16-bit count followed by that many records. Every string
 * goes through Utility.Write or Utility.ReadString with the same false flag.
 */
using System.Collections.Generic;

namespace Protocol {
/// <summary>
/// Encodes two single-precision floats and a 16-bit result, 4 + 4 + 2 = 10 bytes in all;
/// BinaryWriter writes each value little-endian, and Read consumes them in the same longitude,
/// latitude, result order.
/// </summary>
public class C2RAckUpdateLongLatResult:CBaseMsg
{
	public float fLongitude ;//经度
	public float fLatitude ;//纬度4
	public ushort result;//0
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(fLongitude);//经度
		bw.Write(fLatitude);//纬度4
		bw.Write(result);//0

}
public override void Read(System.IO.BinaryReader br){
		fLongitude = br.ReadSingle();//经度
		fLatitude = br.ReadSingle();//纬度4
		result = br.ReadUInt16();//0

}
public C2RAckUpdateLongLatResult(){
}
}
/// <summary>
/// Encodes the requesting player's 8-byte ID and then the members collection; the collection is
/// created with the object so Write and Read can call into it directly, and assigning null to it
/// would make both throw.
/// </summary>
public class C2RRequestCreateTeam:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public accountList members = new accountList ();//玩家列表
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		members.Write(bw);//玩家列表

}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
    // The collection is read straight after the 8-byte player ID, so its encoding starts at byte
    // offset 8 of this record.
    members.Read (br);
}
public C2RRequestCreateTeam(){
}
}
/// <summary>
/// Fixed 14-byte record: 8-byte player ID, 4-byte team ID, 2-byte result; a stream shorter than
/// that makes BinaryReader throw EndOfStreamException partway through Read.
/// </summary>
public class R2CAckCreateTeamResult:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public uint uiTeamId ;//队伍ID
	public ushort result;//0成功//1房间已经被创建
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		bw.Write(uiTeamId);//队伍ID
		bw.Write(result);//0成功//1房间已经被创建
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		uiTeamId = br.ReadUInt32();//队伍ID
		result = br.ReadUInt16();//0成功//1房间已经被创建
}
public R2CAckCreateTeamResult(){
}
}
/// <summary>
/// Fixed 12-byte record, player ID first and team ID second, with no result field.
/// </summary>
public class C2RRequestDestoryTeam:CBaseMsg
{
	public ulong uiPlayerId;
	public uint uiTeamId ;
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		bw.Write(uiTeamId);
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		uiTeamId = br.ReadUInt32();	
}
public C2RRequestDestoryTeam(){
}
}
/// <summary>
/// Fixed 22-byte record (8 + 8 + 4 + 2) in which the leader ID sits between the player ID and the
/// team ID, so the team ID begins at offset 16.
/// </summary>
public class R2CAckDestoryTeamResult:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public ulong uiLeaderId ;//队伍Leader
	public uint uiTeamId ;//队伍ID
	public ushort result;
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		bw.Write(uiLeaderId);//队伍Leader
		bw.Write(uiTeamId);//队伍ID
		bw.Write(result);
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		uiLeaderId = br.ReadUInt64();//队伍Leader
		uiTeamId = br.ReadUInt32();//队伍ID
	result = br.ReadUInt16();
}
public R2CAckDestoryTeamResult(){
}
}
/// <summary>
/// The player ID (8 bytes) and team ID (4 bytes) come first, so the members collection starts at
/// byte offset 12.
/// </summary>
public class C2RRequestAddTeamMembers:CBaseMsg
{
    public ulong uiPlayerId;
    public uint uiTeamId ;
	public accountList members = new accountList ();
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		bw.Write(uiTeamId);//队伍ID
		members.Write(bw);
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		uiTeamId = br.ReadUInt32();//队伍ID
    members.Read (br);
}
public C2RRequestAddTeamMembers(){
}
}
public class R2CAckAddTeamMembersResult:CBaseMsg
{
    public ulong uiPlayerId;
    public uint uiTeamId ;//队伍ID
	public ushort result;//0成功1外层列表错误2组队错误3所有错误（命令不合法），4参考成员过多
	/// <summary>
	/// Created with the object so Read can call into it without a null check.
	/// </summary>
	public accountList members = new accountList ();//玩家列表
	public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		bw.Write(uiTeamId);//队伍ID
		bw.Write(result);//0成功
		
	}
	public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		uiTeamId = br.ReadUInt32();//队伍ID
		members.Read (br);
		result = br.ReadUInt16();
	}
	public R2CAckAddTeamMembersResult(){
	}
}
/// <summary>
/// Byte layout is identical to C2RRequestAddTeamMembers, so nothing in the encoded body itself
/// tells the two requests apart.
/// </summary>
public class C2RRequestRemoveTeamMembers:CBaseMsg
{
    public ulong uiPlayerId;
    public uint uiTeamId ;
	public accountList members = new accountList ();
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		bw.Write(uiTeamId);//队伍ID
		members.Write(bw);
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		uiTeamId = br.ReadUInt32();//队伍ID
		members.Read (br);
}
public C2RRequestRemoveTeamMembers(){
}
}
public class R2CAckRemoveTeamMembersResult:CBaseMsg
{
    public ulong uiPlayerId;
    public uint uiTeamId ;//队伍ID
	public ushort result;//0成功1失败
	/// <summary>
	/// Created with the object so Read can call into it without a null check.
	/// </summary>
	public accountList members = new accountList();//玩家列表
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		bw.Write(uiTeamId);//队伍ID
		bw.Write(result);//0成功
		
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		uiTeamId = br.ReadUInt32();//队伍ID
		members.Read (br);
		result = br.ReadUInt16();
}
public R2CAckRemoveTeamMembersResult(){
}
}
/// <summary>
/// Fixed 20-byte record; the 4-byte team ID separates the two 8-byte IDs, so the member ID starts
/// at offset 12.
/// </summary>
public class R2CNotifyEntityLeaveTeam:CBaseMsg
{
	public ulong uiPlayerId;//玩家ID
	public uint uiTeamId ;//队伍ID
	public ulong uiMemberId ;//离开队伍玩家ID
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		bw.Write(uiTeamId);//队伍ID
		bw.Write(uiMemberId);//离开队伍玩家ID
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		uiTeamId = br.ReadUInt32();//队伍ID
		uiMemberId = br.ReadUInt64();//离开队伍玩家ID
}
public R2CNotifyEntityLeaveTeam(){
}
}
/// <summary>
/// The fixed header is 8 + 4 + 8 = 20 bytes, followed in Read by a stBasePersionList.
/// </summary>
public class R2CNotifyEntityEnterTeam:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public uint uiTeamId ;//队伍ID
	public ulong uiLeaderId ;//队长ID
	public stBasePersionList members = new stBasePersionList ();//玩家列表
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		bw.Write(uiTeamId);//队伍ID
		bw.Write(uiLeaderId);//队长ID
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		uiTeamId = br.ReadUInt32();//队伍ID
		uiLeaderId = br.ReadUInt64();//队长ID
		// stBasePersionList.Read reads a 16-bit count and then that many stBasePersion records,
		// appending without clearing, so reading twice into one instance keeps both sets.
		members.Read (br);
}
public R2CNotifyEntityEnterTeam(){
}
}
/// <summary>
/// The fixed header is 8 + 4 + 8 + 8 = 28 bytes before the member list that Read consumes.
/// </summary>
public class R2CNotifyEntityTeamInvite:CBaseMsg
{
	public ulong uiPlayerId;//玩家ID
	public uint uiTeamId ;//队伍ID
	public ulong uiLeaderId ;//队长ID
	public ulong uiInviteId ;//邀请者ID
	public stBasePersionList members = new stBasePersionList();//玩家列表
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		bw.Write(uiTeamId);//队伍ID
		bw.Write(uiLeaderId);//队长ID
		bw.Write(uiInviteId);//邀请者ID
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		uiTeamId = br.ReadUInt32();//队伍ID
		uiLeaderId = br.ReadUInt64();//队长ID
		// The inviter ID must be read before the member list, because the list's count prefix
		// follows it directly.
		uiInviteId = br.ReadUInt64 ();
		members.Read (br);
}
public R2CNotifyEntityTeamInvite(){
}
}
/// <summary>
/// Fixed 22-byte record whose team ID comes after the two 8-byte IDs, unlike
/// R2CNotifyEntityTeamInvite where it follows the player ID, so each type must keep its own order.
/// </summary>
public class C2RAckTeamInvite:CBaseMsg
{
	public ulong uiPlayerId;//玩家ID
	public ulong uiInviteId ;//邀请者ID
	public uint uiTeamId ;//队伍ID
	public ushort uiResult;//0完毕//1失败
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		bw.Write(uiInviteId);//邀请者ID
		bw.Write(uiTeamId);//队伍ID
		bw.Write(uiResult);//0完毕//1失败
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		uiInviteId = br.ReadUInt64();//邀请者ID
		uiTeamId = br.ReadUInt32();//队伍ID
	uiResult = br.ReadUInt16();//0完毕//1失败
}
public C2RAckTeamInvite(){
}
}
/// <summary>
/// Byte layout matches R2CAckCreateTeamResult exactly: 8 + 4 + 2 = 14 bytes, with the 16-bit value
/// last.
/// </summary>
public class R2CNotifyJoinResult:CBaseMsg
{
    public ulong uiPlayerId;
    public uint uiTeamId ;//队伍ID
    public ushort uiResult ;//0发送//1取消//2同意//3拒绝//4已经满员//5队伍解散//6邀请超时//7不同队邀请
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		bw.Write(uiTeamId);//队伍ID
		bw.Write(uiResult);//0发送//1取消//2同意
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		uiTeamId = br.ReadUInt32();//队伍ID
    uiResult = br.ReadUInt16();//0发送//1取消//2同意
}
public R2CNotifyJoinResult(){
}
}
/// <summary>
/// Has a 13-byte fixed prefix (8 + 4 + 1) before two strings and a trailing 4-byte float; both
/// strings are always written whatever chattype holds, so a reader always consumes both.
/// </summary>
public class C2RRequestTeamMessage:CBaseMsg
{
	public ulong playerid;//玩家ID 0
	public uint teamid ;//工会ID
	public byte chattype ;//0:普通1:语言
	public string content ;
	public string voiceid ;//语音消息id
	public float voicetime ;//语音时长
	public override void Write(System.IO.BinaryWriter bw){
		bw.Write(playerid);//玩家ID
		bw.Write(teamid);//工会ID
		bw.Write(chattype);//0:普通1:语言
		// Content is written before voiceid; Read must take them in that order, since both go
		// through the same encoding call and swapping them would exchange the values without any
		// error.
		Utility.Write (content, bw, false);
		Utility.Write (voiceid, bw, false);
		// The float comes after the variable-length strings, so its offset depends on both string
		// encodings.
		bw.Write(voicetime);//语音时长

	}
	public override void Read(System.IO.BinaryReader br){
		playerid = br.ReadUInt64();//玩家ID 0
		teamid = br.ReadUInt32();//工会ID
		chattype = br.ReadByte();//0:普通1:语言
		content = Utility.ReadString(br,false);
		voiceid = Utility.ReadString(br,false);//语音消息id
		voicetime = br.ReadSingle();//语音时长

	}
	public C2RRequestTeamMessage(){
	}
}
/// <summary>
/// Differs from C2RRequestTeamMessage by a second 8-byte ID, a name string and a 4-byte time before
/// the team ID, so the two message types cannot be read with each other's Read.
/// </summary>
public class R2CNotifyTeamMessage:CBaseMsg
{
    public ulong playerid;//玩家ID 0
	public ulong selfid;//玩家ID 0
	public string name ;//玩家名称;
	public uint time ;//消息发送时间
	public uint teamid;//工会ID
	public byte chattype;//0:普通1:语言
	public string content ;
	public string voiceid ;//语音消息id
	public float voicetime ;//语音时长
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(playerid);//玩家ID 0
		bw.Write(selfid);//玩家ID 0
		// The name string is the first variable-length field, so every later field's offset
		// depends on its encoded length.
		Utility.Write (name, bw, false);//玩家名称;
		bw.Write(time);//消息发送时间
		bw.Write(teamid);//工会ID
		bw.Write(chattype);//0:普通1:语言
		Utility.Write (content, bw, false);
		Utility.Write (voiceid, bw, false);//语音消息id
		bw.Write(voicetime);//语音时长

}
public override void Read(System.IO.BinaryReader br){
		playerid = br.ReadUInt64();//玩家ID 0
		selfid = br.ReadUInt64 ();//玩家ID 0
		name = Utility.ReadString(br,false);//玩家名称;
		// time is an unsigned 32-bit value, read after the variable-length name.
		time = br.ReadUInt32();//消息发送时间
		teamid = br.ReadUInt32();//工会ID
		chattype = br.ReadByte();//0:普通1:语言
		content = Utility.ReadString(br,false);
		voiceid = Utility.ReadString(br,false);//语音消息id
		voicetime = br.ReadSingle();//语音时长

}
public R2CNotifyTeamMessage(){
}
}
/// <summary>
/// Has a fixed 29-byte prefix (8 + 8 + 4 + 1 + 8) followed by a string; both the numeric value and
/// the string are always encoded, whatever uiIndex holds.
/// </summary>
public class R2CNotifyTeamMemberUpdate:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public ulong uiMemberId ;//队员ID
	public uint uiTeamId ;//队伍ID
	public byte uiIndex ;//0状态更新
	public ulong uiValue ;//枚举值
	public string szValue ;//字符
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		bw.Write(uiMemberId);//队员ID
		bw.Write(uiTeamId);//队伍ID
		bw.Write(uiIndex);//0状态更新
		bw.Write(uiValue);//枚举值
		// The string goes last, so a receiver can decode every numeric field before it touches the
		// variable-length part.
		Utility.Write (szValue, bw, false);
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		uiMemberId = br.ReadUInt64();//队员ID
		uiTeamId = br.ReadUInt32();//队伍ID
		uiIndex = br.ReadByte();//0状态更新
		uiValue = br.ReadUInt64();//枚举值
		szValue = Utility.ReadString(br,false);//字符
}
public R2CNotifyTeamMemberUpdate(){
}
}
/// <summary>
/// Fixed 17-byte record: 8-byte player ID, 4-byte team ID, 4-byte map ID and a single-byte handle
/// type.
/// </summary>
public class C2RRequestCreateTeamBattle:CBaseMsg
{
    public ulong uiPlayerId;
    public uint uiTeamId ;//队伍ID
	public uint uiMapId ;//地图ID
	public byte byHandleType ;//1创建2等待3解散
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		bw.Write(uiTeamId);//队伍ID
		bw.Write(uiMapId);//地图ID
		bw.Write(byHandleType);//1创建2等待3解散
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		uiTeamId = br.ReadUInt32();//队伍ID
		uiMapId = br.ReadUInt32();//地图ID
		byHandleType = br.ReadByte();//1创建2等待3解散
}
public C2RRequestCreateTeamBattle(){
}
}
/// <summary>
/// Fixed 22-byte record (8 + 4 + 4 + 1 + 1 + 4); its result is one byte, unlike the 16-bit results
/// of the other replies, so ReadByte must stay paired with the byte field.
/// </summary>
public class R2CAckCreateTeamBattleResult:CBaseMsg
{
    public ulong uiPlayerId;
    public uint uiTeamId ;//队伍ID
	public uint uiMapId ;//地图ID
	public byte byHandleType ;//1创建2等待3解散
	public byte uiResult ;//0成功1失败
	public uint uiBeginTime ;//开始时间
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		bw.Write(uiTeamId);//队伍ID
		bw.Write(uiMapId);//地图ID
		bw.Write(byHandleType);//1创建2等待3解散
		bw.Write(uiResult);//0成功1失败
		bw.Write(uiBeginTime);//开始时间
}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		uiTeamId = br.ReadUInt32();//队伍ID
		uiMapId = br.ReadUInt32();//地图ID
		byHandleType = br.ReadByte();//1创建2等待3解散
		uiResult = br.ReadByte();//0成功1失败
		uiBeginTime = br.ReadUInt32();//开始时间
}
public R2CAckCreateTeamBattleResult(){
}
}
/// <summary>
/// Carries only one 16-bit value, so its encoded form is exactly 2 bytes.
/// </summary>
public class NullStruct:CBaseMsg
{
	public ushort uiToken;//0
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiToken);//0

}
public override void Read(System.IO.BinaryReader br){
		uiToken = br.ReadUInt16();//0

}
public NullStruct(){
}
}
/// <summary>
/// Without the name string the record is 103 bytes: 8 ID, 4 for level/VIP/sex, 56 for fourteen
/// 4-byte values, 3 single bytes, 16 for two 8-byte IDs, 4, 8 and 4; it relies on the default
/// constructor.
/// </summary>
public class stAvatarInfo:CBaseMsg
{
	public ulong uiPlayerId ;
	public string szPlayerName ;
	public ushort uiPlayerLevel ;
	public byte uiVIPLevel ;
	public byte uiPlayerSex ;
	public uint uiLastLogoutTime ;
	public uint uiExp ;
	public uint uiExpDay ;//每天获取经验的上限
	public uint uiExpDayMax ;//每天获取经验的上限
	public uint uiGoldCoin ;
	public uint uiPayCount ;//累计充值钻石数量
	public uint uiDiamond ;
	public uint uiGameDiamond ;
	public uint uiCupNum ;//军衔杯数
	/// <summary>
	/// Signed, written as int and read with ReadInt32, so a negative weekly change such as -3
	/// round-trips unchanged, unlike the unsigned cup total beside it.
	/// </summary>
	public int nCupWeekNum ;//军衔周增加杯数
	public uint uiRank ;//当前军衔
	public uint uiWeaponId ;//武器ID
	public uint uiClothesId ;//衣服ID
	public uint uiHeadId ;
	public byte uiLastWin ;//最近5场是否胜利
	public byte uiLastLost ;//最近5场是否失败
	public byte uiCupProtect ;//杯数保护
	public ulong uiRoomId ;//SVR ID
	public ulong uiRoomIPPort ;//SVR ID
	public uint uiGuideCount ;
	public ulong uiOnlineIPPort ;//SVR ID
	public uint uiStatTime ;//统计剩余时间
/// <summary>
/// Write and Read list the same fields in the same order; adding a field means inserting it at the
/// same position in both.
/// </summary>
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		Utility.Write (szPlayerName, bw, false);
		bw.Write(uiPlayerLevel);
		bw.Write(uiVIPLevel);
		bw.Write(uiPlayerSex);
		bw.Write(uiLastLogoutTime);
		bw.Write(uiExp);
		bw.Write(uiExpDay);//每天获取经验的上限
		bw.Write(uiExpDayMax);//每天获取经验的上限
		bw.Write(uiGoldCoin);
		bw.Write(uiPayCount);//累计充值钻石数量
		bw.Write(uiDiamond);
		bw.Write(uiGameDiamond);
		bw.Write(uiCupNum);//军衔杯数
		bw.Write(nCupWeekNum);//军衔周增加杯数
		bw.Write(uiRank);//当前军衔
		bw.Write(uiWeaponId);//武器ID
		bw.Write(uiClothesId);//衣服ID
		bw.Write(uiHeadId);
		bw.Write(uiLastWin);//最近5场是否胜利
		bw.Write(uiLastLost);//最近5场是否失败
		bw.Write(uiCupProtect);//杯数保护
		bw.Write(uiRoomId);//SVR ID
		bw.Write(uiRoomIPPort);//SVR ID
		bw.Write(uiGuideCount);
		bw.Write(uiOnlineIPPort);//SVR ID
		bw.Write(uiStatTime);//统计剩余时间

}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		szPlayerName = Utility.ReadString(br,false);
		uiPlayerLevel = br.ReadUInt16();
		uiVIPLevel = br.ReadByte();
		uiPlayerSex = br.ReadByte();
		uiLastLogoutTime = br.ReadUInt32();
		uiExp = br.ReadUInt32();
		uiExpDay = br.ReadUInt32();//每天获取经验的上限
		uiExpDayMax = br.ReadUInt32();//每天获取经验的上限
		uiGoldCoin = br.ReadUInt32();
		uiPayCount = br.ReadUInt32();//累计充值钻石数量
		uiDiamond = br.ReadUInt32();
		uiGameDiamond = br.ReadUInt32();
		uiCupNum = br.ReadUInt32();//军衔杯数
		nCupWeekNum = br.ReadInt32();//军衔周增加杯数
		uiRank = br.ReadUInt32();//当前军衔
		uiWeaponId = br.ReadUInt32();//武器ID
		uiClothesId = br.ReadUInt32();//衣服ID
		uiHeadId = br.ReadUInt32();
		uiLastWin = br.ReadByte();//最近5场是否胜利
		uiLastLost = br.ReadByte();//最近5场是否失败
		uiCupProtect = br.ReadByte();//杯数保护
		uiRoomId = br.ReadUInt64();//SVR ID
		uiRoomIPPort = br.ReadUInt64();//SVR ID
		uiGuideCount = br.ReadUInt32();
		uiOnlineIPPort = br.ReadUInt64();//SVR ID
		uiStatTime = br.ReadUInt32();//统计剩余时间

}
}
/// <summary>
/// Has Read only: a 16-bit count (0 to 65535) followed by that many records; a count of 0 leaves
/// the list unchanged, and entries are appended to whatever the list already holds.
/// </summary>
public class stAvatarInfoList:List<stAvatarInfo>{
	public void Read(System.IO.BinaryReader br){
		ushort nCount = br.ReadUInt16();
		// The counter is a ushort like nCount, so the loop stops at nCount even for the largest
		// count of 65535.
		for(ushort i = 0;i<nCount;i++){
			// A fresh instance each pass keeps entries distinct; reusing one object would make
			// every element refer to the last record read.
			stAvatarInfo data = new stAvatarInfo();
			data.Read(br);
			Add(data);
		}
	}
}
/// <summary>
/// Fixed 12-byte record (4 + 4 + 2 + 2), so a list of three items encodes as 2 + 3 × 12 = 38 bytes.
/// </summary>
public class stItemInfo:CBaseMsg
{
	public uint m_uiItemId ;//ID
	public uint m_uiCount ;//数量
	public ushort m_nGrid ;//栏位
	public ushort m_uiLevel ;//等级
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(m_uiItemId);//ID
		bw.Write(m_uiCount);//数量
		bw.Write(m_nGrid);//栏位
		bw.Write(m_uiLevel);//等级

}
public override void Read(System.IO.BinaryReader br){
		m_uiItemId = br.ReadUInt32();//ID
		m_uiCount = br.ReadUInt32();//数量
		m_nGrid = br.ReadUInt16();//栏位
		m_uiLevel = br.ReadUInt16();//等级

}
}
public class stItemInfoList:List<stItemInfo>{
	/// <summary>
	/// Reads a 16-bit count and then one 12-byte record per entry, appending to the existing
	/// contents.
	/// </summary>
	public void Read(System.IO.BinaryReader br){
		ushort nCount = br.ReadUInt16();
		for(ushort i = 0;i<nCount;i++){
			stItemInfo data = new stItemInfo();
			data.Read(br);
			Add(data);
		}
	}
}
/// <summary>
/// Three unsigned 32-bit values, 12 bytes in all; each coordinate ranges from 0 to 4294967295 and
/// cannot hold a negative number.
/// </summary>
public class stPosition:CBaseMsg
{
	public uint x ;//坐标构成
	public uint y ;//坐标构成
	public uint z ;//坐标构成
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(x);//坐标构成
		bw.Write(y);//坐标构成
		bw.Write(z);//坐标构成

}
public override void Read(System.IO.BinaryReader br){
		x = br.ReadUInt32();//坐标构成
		y = br.ReadUInt32();//坐标构成
		z = br.ReadUInt32();//坐标构成

}
}
/// <summary>
/// Without the name string the record is 40 bytes; sex is encoded before VIP level here, while
/// stAvatarInfo puts VIP level first, so the two layouts are not interchangeable.
/// </summary>
public class stBaseAvatarInfo:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public string szName ;//玩家名称
	public ushort uiLevel ;//玩家等级
	public byte uiSex ;
	public byte uiVIPLevel ;//VIP等级
	public uint uiWeaponId ;//武器ID
	public uint uiClothesId ;//衣服ID
	public uint uiHeadId ;
	public uint uiRank ;
	public uint uiCupNum ;
	public uint uiFaction ;//军种信息
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		Utility.Write (szName, bw, false);//玩家名称
		bw.Write(uiLevel);//玩家等级
		bw.Write(uiSex);
		bw.Write(uiVIPLevel);//VIP等级
		bw.Write(uiWeaponId);//武器ID
		bw.Write(uiClothesId);//衣服ID
		bw.Write(uiHeadId);
		bw.Write(uiRank);
		bw.Write(uiCupNum);
		bw.Write(uiFaction);//军种信息

}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		szName = Utility.ReadString(br,false);//玩家名称
		uiLevel = br.ReadUInt16();//玩家等级
		uiSex = br.ReadByte();
		uiVIPLevel = br.ReadByte();//VIP等级
		uiWeaponId = br.ReadUInt32();//武器ID
		uiClothesId = br.ReadUInt32();//衣服ID
		uiHeadId = br.ReadUInt32();
		uiRank = br.ReadUInt32();
		uiCupNum = br.ReadUInt32();
		uiFaction = br.ReadUInt32();//军种信息

}
}
public class stBaseAvatarInfoList:List<stBaseAvatarInfo>{
	/// <summary>
	/// Same count-then-records pattern as the other lists; each record is variable length because
	/// of its name string.
	/// </summary>
	public void Read(System.IO.BinaryReader br){
		ushort nCount = br.ReadUInt16();
		for(ushort i = 0;i<nCount;i++){
			stBaseAvatarInfo data = new stBaseAvatarInfo();
			data.Read(br);
			Add(data);
		}
	}
}
/// <summary>
/// Fifteen unsigned 32-bit values with no strings, so every instance encodes to exactly 60 bytes.
/// </summary>
public class stAttribute:CBaseMsg
{
	public uint uiHP ;
	public uint uiForce ;
	public uint uiCaptain ;
	public uint uiMorale ;
	public uint uiCaptainless ;
	public uint uiSpeed ;
	public uint uiProduce ;
	public uint uiOperateA ;
	public uint uiOperateB ;
	public uint uiOperateC ;
	public uint uiAssist ;
	public uint uiBeAssist ;
	public uint uiMaxTroops ;
	public uint uiMinTroops ;
	public uint uiRecover ;
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiHP);
		bw.Write(uiForce);
		bw.Write(uiCaptain);
		bw.Write(uiMorale);
		bw.Write(uiCaptainless);
		bw.Write(uiSpeed);
		bw.Write(uiProduce);
		bw.Write(uiOperateA);
		bw.Write(uiOperateB);
		bw.Write(uiOperateC);
		bw.Write(uiAssist);
		bw.Write(uiBeAssist);
		bw.Write(uiMaxTroops);
		bw.Write(uiMinTroops);
		bw.Write(uiRecover);

}
public override void Read(System.IO.BinaryReader br){
		uiHP = br.ReadUInt32();
		uiForce = br.ReadUInt32();
		uiCaptain = br.ReadUInt32();
		uiMorale = br.ReadUInt32();
		uiCaptainless = br.ReadUInt32();
		uiSpeed = br.ReadUInt32();
		uiProduce = br.ReadUInt32();
		uiOperateA = br.ReadUInt32();
		uiOperateB = br.ReadUInt32();
		uiOperateC = br.ReadUInt32();
		uiAssist = br.ReadUInt32();
		uiBeAssist = br.ReadUInt32();
		uiMaxTroops = br.ReadUInt32();
		uiMinTroops = br.ReadUInt32();
		uiRecover = br.ReadUInt32();

}
}
/// <summary>
/// Fixed 64-byte record: an 8-byte owner ID, eight 4-byte values, then two 12-byte positions
/// starting at offsets 40 and 52.
/// </summary>
public class stCellEntity:CBaseMsg
{
	public ulong uiOwnerId ;//玩家ID
	public uint uiEntityId ;//基地ID
	public uint uiCellNum ;//基地编号
	public uint uiCellType ;//基地类型
	public uint uiInvaderId ;//入侵者ID
	public uint uiTargetId ;//目标ID
	public uint uiCellScore ;//分数
	public uint uiShield ;//护盾值
	public uint uiShieldMax ;//护盾最大值
	/// <summary>
	/// Both positions are created with the object so the nested Write and Read calls never meet
	/// null.
	/// </summary>
	public stPosition curPos = new stPosition();//当前位置
	public stPosition destPos = new stPosition();//目标位置
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiOwnerId);//玩家ID
		bw.Write(uiEntityId);//基地ID
		bw.Write(uiCellNum);//基地编号
		bw.Write(uiCellType);//基地类型
		bw.Write(uiInvaderId);//入侵者ID
		bw.Write(uiTargetId);//目标ID
		bw.Write(uiCellScore);//分数
		bw.Write(uiShield);//护盾值
		bw.Write(uiShieldMax);//护盾最大值
		curPos.Write(bw);//当前位置
		destPos.Write(bw);//目标位置

}
public override void Read(System.IO.BinaryReader br){
		uiOwnerId = br.ReadUInt64();//玩家ID
		uiEntityId = br.ReadUInt32();//基地ID
		uiCellNum = br.ReadUInt32();//基地编号
		uiCellType = br.ReadUInt32();//基地类型
		uiInvaderId = br.ReadUInt32();//入侵者ID
		uiTargetId = br.ReadUInt32();//目标ID
		uiCellScore = br.ReadUInt32();//分数
		uiShield = br.ReadUInt32();//护盾值
		uiShieldMax = br.ReadUInt32();//护盾最大值
		curPos.Read(br);//当前位置
		destPos.Read(br);//目标位置

}
}
/// <summary>
/// Each entity has a fixed size, so a list of n entities encodes as 2 + 64 × n bytes; five entities
/// take 322 bytes.
/// </summary>
public class stCellEntityList:List<stCellEntity>{
	public void Read(System.IO.BinaryReader br){
		ushort nCount = br.ReadUInt16();
		for(ushort i = 0;i<nCount;i++){
			stCellEntity data = new stCellEntity();
			data.Read(br);
			Add(data);
		}
	}
}
/// <summary>
/// Without the name string the record is 34 bytes; the rank here is a trailing 16-bit value, not
/// the 32-bit rank used in stBaseAvatarInfo.
/// </summary>
public class stRankAvatarInfo:CBaseMsg
{
	public ulong uiPlayerId ;
	public string szName ;//姓名
	public ushort uiLevel ;//玩家等级
	public byte uiSex ;
	public byte uiVIPLevel ;//VIP等级
	public uint uiWeaponId ;//武器ID
	public uint uiClothesId ;//衣服ID
	public uint uiHeadId ;
	public uint uiParam ;//不同排行榜显示数据：成就（成就分数），竞技场（排名），排位赛（军衔星数）
	/// <summary>
	/// Signed 32-bit and read with ReadInt32, so negative values survive the round trip.
	/// </summary>
	public int nTowerWeekNum ;//不同排行榜显示数据：成就（周获得的成就分数增量），竞技场（），排位赛（）
	public ushort uiRank ;//排名
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);
		Utility.Write (szName, bw, false);//姓名
		bw.Write(uiLevel);//玩家等级
		bw.Write(uiSex);
		bw.Write(uiVIPLevel);//VIP等级
		bw.Write(uiWeaponId);//武器ID
		bw.Write(uiClothesId);//衣服ID
		bw.Write(uiHeadId);
		bw.Write(uiParam);//不同排行榜显示数据：成就（成就分数），竞技场（排名），排位赛（军衔星数）
		bw.Write(nTowerWeekNum);//不同排行榜显示数据：成就（周获得的成就分数增量），竞技场（），排位赛（）
		bw.Write(uiRank);//排名

}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();
		szName = Utility.ReadString(br,false);//姓名
		uiLevel = br.ReadUInt16();//玩家等级
		uiSex = br.ReadByte();
		uiVIPLevel = br.ReadByte();//VIP等级
		uiWeaponId = br.ReadUInt32();//武器ID
		uiClothesId = br.ReadUInt32();//衣服ID
		uiHeadId = br.ReadUInt32();
		uiParam = br.ReadUInt32();//不同排行榜显示数据：成就（成就分数），竞技场（排名），排位赛（军衔星数）
		nTowerWeekNum = br.ReadInt32();//不同排行榜显示数据：成就（周获得的成就分数增量），竞技场（），排位赛（）
		uiRank = br.ReadUInt16();//排名

}
}
public class stRankAvatarInfoList:List<stRankAvatarInfo>{
	/// <summary>
	/// Same count-then-records pattern; the loop stops after nCount records even if more bytes
	/// follow in the stream.
	/// </summary>
	public void Read(System.IO.BinaryReader br){
		ushort nCount = br.ReadUInt16();
		for(ushort i = 0;i<nCount;i++){
			stRankAvatarInfo data = new stRankAvatarInfo();
			data.Read(br);
			Add(data);
		}
	}
}
/// <summary>
/// Without the name string the record is 24 bytes (8 + 2 + 2 + 4 + 4 + 4); the rank is 16-bit here
/// but 32-bit in stBasePersion.
/// </summary>
public class stLgoinPersion:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public string szName ;//玩家名称
	public ushort uiRank ;//军衔
	public ushort uiLevel ;//玩家等级
	public uint uiHeadId ;//头像ID
	public float fLongitude ;//经度1
	public float fLatitude ;//纬度5
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		Utility.Write (szName, bw, false);//玩家名称
		bw.Write(uiRank);//军衔
		bw.Write(uiLevel);//玩家等级
		bw.Write(uiHeadId);//头像ID
		bw.Write(fLongitude);//经度1
		bw.Write(fLatitude);//纬度5

}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		szName = Utility.ReadString(br,false);//玩家名称
		uiRank = br.ReadUInt16();//军衔
		uiLevel = br.ReadUInt16();//玩家等级
		uiHeadId = br.ReadUInt32();//头像ID
		fLongitude = br.ReadSingle();//经度1
		fLatitude = br.ReadSingle();//纬度5

}
}
/// <summary>
/// Without the name string the record is 70 bytes: 8 ID, 8 rank and cups, 2 level, 2 single bytes,
/// 16 for four 4-byte values, 8 for two floats, 20 for five counters, 4 IP and 2 port.
/// </summary>
public class stBasePersion:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public string szName ;//玩家名称
	public uint uiRank ;//军衔
	public uint uiCupNum ;//杯数
	public ushort uiLevel ;//玩家等级
	public byte uiSex ;//性别
	public byte uiState ;//状态
	public uint uiWeaponId ;//武器ID
	public uint uiClothesId ;//衣服ID
	public uint uiHeadId ;//头像ID
	public uint uiLogoutTime ;//时间LOGOUT
	public float fLongitude ;//经度固定4
	public float fLatitude ;//纬度固定4
	public uint uiFuns ;//粉丝总数
	public uint uiConcerneds ;//关注总数
	public uint uiVisitors ;//来访总数
	public uint uiPraises ;//赞总数
	public uint uiBlacks ;//黑名单总数
	/// <summary>
	/// The IP and port are plain 32-bit and 16-bit numbers written little-endian like every other
	/// field; this code does no conversion to network byte order.
	/// </summary>
	public uint uiIP ;//ip地址
	public ushort uiPort ;//端口号
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		Utility.Write (szName, bw, false);//玩家名称
		bw.Write(uiRank);//军衔
		bw.Write(uiCupNum);//杯数
		bw.Write(uiLevel);//玩家等级
		bw.Write(uiSex);//性别
		bw.Write(uiState);//状态
		bw.Write(uiWeaponId);//武器ID
		bw.Write(uiClothesId);//衣服ID
		bw.Write(uiHeadId);//头像ID
		bw.Write(uiLogoutTime);//时间LOGOUT
		bw.Write(fLongitude);//经度固定4
		bw.Write(fLatitude);//纬度固定4
		bw.Write(uiFuns);//粉丝总数
		bw.Write(uiConcerneds);//关注总数
		bw.Write(uiVisitors);//来访总数
		bw.Write(uiPraises);//赞总数
		bw.Write(uiBlacks);//黑名单总数
		bw.Write(uiIP);//ip地址
		bw.Write(uiPort);//端口号

}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		szName = Utility.ReadString(br,false);//玩家名称
		uiRank = br.ReadUInt32();//军衔
		uiCupNum = br.ReadUInt32();//杯数
		uiLevel = br.ReadUInt16();//玩家等级
		uiSex = br.ReadByte();//性别
		uiState = br.ReadByte();//状态
		uiWeaponId = br.ReadUInt32();//武器ID
		uiClothesId = br.ReadUInt32();//衣服ID
		uiHeadId = br.ReadUInt32();//头像ID
		uiLogoutTime = br.ReadUInt32();//时间LOGOUT
		fLongitude = br.ReadSingle();//经度固定4
		fLatitude = br.ReadSingle();//纬度固定4
		uiFuns = br.ReadUInt32();//粉丝总数
		uiConcerneds = br.ReadUInt32();//关注总数
		uiVisitors = br.ReadUInt32();//来访总数
		uiPraises = br.ReadUInt32();//赞总数
		uiBlacks = br.ReadUInt32();//黑名单总数
		uiIP = br.ReadUInt32();//ip地址
		uiPort = br.ReadUInt16();//端口号

}
}
/// <summary>
/// Used by the enter-team and team-invite notifications; reads a 16-bit count and then that many
/// variable-length person records, appending to existing contents.
/// </summary>
public class stBasePersionList:List<stBasePersion>{
	public void Read(System.IO.BinaryReader br){
		ushort nCount = br.ReadUInt16();
		for(ushort i = 0;i<nCount;i++){
			stBasePersion data = new stBasePersion();
			data.Read(br);
			Add(data);
		}
	}
}
/// <summary>
/// Without the remark string the record is 32 bytes: an 8-byte ID, five 4-byte values and four
/// single bytes.
/// </summary>
public class stRelationPersion:CBaseMsg
{
	public ulong uiPlayerId ;//玩家ID
	public string szRemark ;//备注
	public uint uiActiveTime ;//最近活跃时间
	public uint uiIntimate ;//亲密度
	public uint uiVisitCounts ;//来访统计
	public uint uiPraiseCounts ;//赞统计
	public uint uiMsgCounts ;//聊天获得亲密度上限
	public byte uiVisitCount ;//来访获得亲密度上限
	public byte uiPraiseCount ;//赞获得亲密度上限
	public byte uiChatCount ;//聊天获得亲密度上限
	/// <summary>
	/// Read and written as one raw byte with no masking in this code, so any bit combination
	/// round-trips unchanged.
	/// </summary>
	public byte uiPersionType ;//玩家类型：1：粉丝2：关注 4：黑名单 8：访客与关系值相或后玩家类型--0x01粉丝0x02关注0x04黑名单0x08访客
public override void Write(System.IO.BinaryWriter bw){
		bw.Write(uiPlayerId);//玩家ID
		Utility.Write (szRemark, bw, false);//备注
		bw.Write(uiActiveTime);//最近活跃时间
		bw.Write(uiIntimate);//亲密度
		bw.Write(uiVisitCounts);//来访统计
		bw.Write(uiPraiseCounts);//赞统计
		bw.Write(uiMsgCounts);//聊天获得亲密度上限
		bw.Write(uiVisitCount);//来访获得亲密度上限
		bw.Write(uiPraiseCount);//赞获得亲密度上限
		bw.Write(uiChatCount);//聊天获得亲密度上限
		bw.Write(uiPersionType);//玩家类型：1：粉丝2：关注 4：黑名单 8：访客与关系值相或后玩家类型--0x01粉丝0x02关注0x04黑名单0x08访客

}
public override void Read(System.IO.BinaryReader br){
		uiPlayerId = br.ReadUInt64();//玩家ID
		szRemark = Utility.ReadString(br,false);//备注
		uiActiveTime = br.ReadUInt32();//最近活跃时间
		uiIntimate = br.ReadUInt32();//亲密度
		uiVisitCounts = br.ReadUInt32();//来访统计
		uiPraiseCounts = br.ReadUInt32();//赞统计
		uiMsgCounts = br.ReadUInt32();//聊天获得亲密度上限
		uiVisitCount = br.ReadByte();//来访获得亲密度上限
		uiPraiseCount = br.ReadByte();//赞获得亲密度上限
		uiChatCount = br.ReadByte();//聊天获得亲密度上限
		uiPersionType = br.ReadByte();//玩家类型：1：粉丝2：关注 4：黑名单 8：访客与关系值相或后玩家类型--0x01粉丝0x02关注0x04黑名单0x08访客

}
}
public class stRelationPersionList:List<stRelationPersion>{
	public void Read(System.IO.BinaryReader br){
		ushort nCount = br.ReadUInt16();
		for(ushort i = 0;i<nCount;i++){
			stRelationPersion data = new stRelationPersion();
			data.Read(br);
			Add(data);
		}
	}
}
/// <summary>
/// Concatenates a stBasePersion and a stRelationPersion with no length or marker between them, 70 +
/// 32 = 102 bytes plus the name and remark strings, so the reader must know both layouts.
/// </summary>
public class stPersion:CBaseMsg
{
	/// <summary>
	/// Both parts are created with the object so Write and Read can delegate to them without null
	/// checks.
	/// </summary>
	public stBasePersion ubase = new stBasePersion();//玩家基础信息
	public stRelationPersion relation = new stRelationPersion();//关系信息
public override void Write(System.IO.BinaryWriter bw){
		ubase.Write(bw);//玩家基础信息
		relation.Write(bw);//关系信息

}
public override void Read(System.IO.BinaryReader br){
		ubase.Read(br);//玩家基础信息
		relation.Read(br);//关系信息

}
}
/// <summary>
/// Reads a 16-bit count and then that many composite person records, each decoding its base part
/// before its relation part.
/// </summary>
public class stPersionList:List<stPersion>{
	public void Read(System.IO.BinaryReader br){
		ushort nCount = br.ReadUInt16();
		for(ushort i = 0;i<nCount;i++){
			stPersion data = new stPersion();
			data.Read(br);
			Add(data);
		}
	}
}
}
