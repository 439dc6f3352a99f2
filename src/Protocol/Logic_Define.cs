/*
 * Defines the message bodies exchanged in this protocol as classes that derive from CBaseMsg, each
 * holding public fields and overriding Write and Read to move them through a BinaryWriter or
 * BinaryReader. Both methods walk the fields in one fixed order, so the byte layout is simply the
 * fields laid end to end with no padding, tags or field names. Strings go through Utility.Write
 * and Utility.ReadString, and nested structures and lists serialize themselves through their own
 * Read and Write. Read consumes bytes from the reader's current position, so the caller must pick
 * the right class and place the reader at the start of that class's body before calling it.
 */
namespace Protocol
{
  /// <summary>
  /// Four fixed-width fields give a constant 10-byte body (1 + 1 + 4 + 4), with uiMapId starting at
  /// offset 2 and uiBeginTime at offset 6.
  /// </summary>
  public class L2CAckHandleRoomResult : CBaseMsg
  {

    public byte              byHandleType                                         ;
    /// <summary>
    /// Declared as byte despite its prefix, so it holds 0 to 255 and takes one byte on the wire,
    /// unlike the two-byte uiResult fields of several other messages here.
    /// </summary>
    public byte              uiResult                                             ;
    public uint              uiMapId                                              ;
    public uint              uiBeginTime                                          ;
    public L2CAckHandleRoomResult()
    {

    }

    /// <summary>
    /// BinaryWriter writes multi-byte integers little-endian, so uiMapId = 5 goes out as 05 00 00
    /// 00 after the two single bytes.
    /// </summary>
    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( byHandleType                                        );
      bw.Write( uiResult                                            );
      bw.Write( uiMapId                                             );
      bw.Write( uiBeginTime                                         );
    }

    /// <summary>
    /// Reads the same widths in the same order as Write; if fewer than 10 bytes remain,
    /// BinaryReader throws EndOfStreamException partway through and leaves the earlier fields
    /// already assigned.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     byHandleType                                         = br.ReadByte();
     uiResult                                             = br.ReadByte();
     uiMapId                                              = br.ReadUInt32();
     uiBeginTime                                          = br.ReadUInt32();
    }

  }

  /// <summary>
  /// Mixes fixed-width numbers with two strings, so the body length varies with the strings; uiPort
  /// and the fields after it land correctly only if Utility.ReadString consumes exactly the bytes
  /// Utility.Write produced for szIP.
  /// </summary>
  public class L2CNotifyEnterRoom : CBaseMsg
  {

    /// <summary>
    /// Eight bytes wide, unlike the four-byte roomid fields of the chat room messages further down,
    /// so the two kinds of room id are not interchangeable on the wire.
    /// </summary>
    public ulong                   uiRoomId                    ;
    public string                  szIP                        ;
    /// <summary>
    /// A ushort, so values run from 0 to 65535 and take two bytes.
    /// </summary>
    public ushort                  uiPort                      ;
    public byte                    byHandleType                ;
    public uint                    uiTime                      ;
    public string                  szSign                      ;
    public L2CNotifyEnterRoom()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiRoomId                       );
      // The same false flag is passed to Utility.Write here and to Utility.ReadString in Read, so
      // both sides of each string field use one matching setting.
      Utility.Write( szIP, bw , false );
      bw.Write( uiPort                         );
      bw.Write( byHandleType                   );
      bw.Write( uiTime                         );
      Utility.Write( szSign, bw , false );
    }

    /// <summary>
    /// Order is ulong, string, ushort, byte, uint, string; moving any line shifts every later
    /// field, and a misplaced string read would take numeric bytes as string data.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiRoomId                    = br.ReadUInt64();
     szIP                        = Utility.ReadString(br,false);
     uiPort                      = br.ReadUInt16();
     byHandleType                = br.ReadByte();
     uiTime                      = br.ReadUInt32();
     szSign                      = Utility.ReadString(br,false);
    }

  }

  /// <summary>
  /// Two uints give an 8-byte body, with uiStart at offset 0 and uiRankType at offset 4.
  /// </summary>
  public class C2LRequestRankList : CBaseMsg
  {

    public uint              uiStart                                              ;
    public uint              uiRankType                                           ;
    public C2LRequestRankList()
    {

    }

    /// <summary>
    /// Both values are the same width, so swapping these two lines would not fail at runtime; the
    /// receiver would just read the start position as the rank type and the other way round.
    /// </summary>
    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiStart                                             );
      bw.Write( uiRankType                                          );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiStart                                              = br.ReadUInt32();
     uiRankType                                           = br.ReadUInt32();
    }

  }

  /// <summary>
  /// The body begins with the two uints and then hands the rest of the stream to sRankList, whose
  /// own Read decides how many bytes the list takes.
  /// </summary>
  public class L2CAckRankListResult : CBaseMsg
  {

    public uint              uiRankType                                           ;
    public uint              uiSelfRank                                           ;
    /// <summary>
    /// Created by the field initializer, which runs before the empty constructor body, so Read can
    /// call sRankList.Read without a null check; repeated Read calls reuse this one instance.
    /// </summary>
    public stRankAvatarInfoList sRankList = new stRankAvatarInfoList();
    public L2CAckRankListResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiRankType                                          );
      bw.Write( uiSelfRank                                          );
    }

    /// <summary>
    /// The list has to be read last, after the 8 fixed bytes, because its length is not known in
    /// advance and nothing here follows it.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiRankType                                           = br.ReadUInt32();
     uiSelfRank                                           = br.ReadUInt32();
     sRankList.Read(br);
    }

  }

  /// <summary>
  /// The whole body on the read side is one stItemInfoList, so its layout is entirely whatever that
  /// type's Read expects.
  /// </summary>
  public class L2CSendItemInfo : CBaseMsg
  {
    /// <summary>
    /// Allocated with the message so Read always has an instance to fill.
    /// </summary>
    public stItemInfoList sItemInfoVec = new stItemInfoList();
    public L2CSendItemInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
    }

    public override void Read(System.IO.BinaryReader br)
    {
     sItemInfoVec.Read(br);                                            ;
    }

  }

  /// <summary>
  /// Carries the same stItemInfoList as L2CSendItemInfo, so the two bodies are byte-for-byte alike
  /// and a receiver tells them apart only by which class it constructs.
  /// </summary>
  public class L2CNotifyUpdateItem : CBaseMsg
  {
    public stItemInfoList sItemInfoVec = new stItemInfoList();
    public L2CNotifyUpdateItem()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
    }

    public override void Read(System.IO.BinaryReader br)
    {
     sItemInfoVec.Read(br);                                            ;
    }

  }

  /// <summary>
  /// A single uint makes a 4-byte body; grid = 12 is sent as 0C 00 00 00.
  /// </summary>
  public class C2LRequestMoveItem : CBaseMsg
  {

    public uint                    grid                        ;
    public C2LRequestMoveItem()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( grid                           );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     grid                        = br.ReadUInt32();
    }

  }

  /// <summary>
  /// Three ushorts give a 6-byte body in which result sits at offset 4, after temp1 and temp2.
  /// </summary>
  public class L2CAckMoveItemResult : CBaseMsg
  {

    public ushort                  temp1                       ;
    public ushort                  temp2                       ;
    public ushort                  result                      ;
    public L2CAckMoveItemResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( temp1                          );
      bw.Write( temp2                          );
      bw.Write( result                         );
    }

    /// <summary>
    /// temp1 and temp2 must be read before result even when a caller only needs result, because
    /// skipping them would leave the reader four bytes short of where result starts.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     temp1                       = br.ReadUInt16();
     temp2                       = br.ReadUInt16();
     result                      = br.ReadUInt16();
    }

  }

  /// <summary>
  /// Two bytes and two signed shorts give a 6-byte body, with itemId at offset 2 and buyTimes at
  /// offset 4.
  /// </summary>
  public class C2LRequestHandleShop : CBaseMsg
  {

    public byte                    shopType                    ;
    public byte                    shopId                      ;
    /// <summary>
    /// Signed 16-bit, so it ranges from -32768 to 32767; itemId = 300 (0x012C) is written as 2C 01.
    /// </summary>
    public short                   itemId                      ;
    /// <summary>
    /// Also signed, so a count above 32767 cannot be held in this field.
    /// </summary>
    public short                   buyTimes                    ;
    public C2LRequestHandleShop()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( shopType                       );
      bw.Write( shopId                         );
      bw.Write( itemId                         );
      bw.Write( buyTimes                       );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     shopType                    = br.ReadByte();
     shopId                      = br.ReadByte();
     itemId                      = br.ReadInt16();
     buyTimes                    = br.ReadInt16();
    }

  }

  /// <summary>
  /// Five fields totalling 7 bytes (1 + 1 + 2 + 2 + 1); the first four use the same widths and
  /// order as C2LRequestHandleShop, and result is the last byte at offset 6.
  /// </summary>
  public class L2CAckHandleShopResult : CBaseMsg
  {

    public byte                    temp1                       ;
    public byte                    temp2                       ;
    public short                   temp3                       ;
    public short                   temp4                       ;
    public byte                    result                      ;
    public L2CAckHandleShopResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( temp1                          );
      bw.Write( temp2                          );
      bw.Write( temp3                          );
      bw.Write( temp4                          );
      bw.Write( result                         );
    }

    /// <summary>
    /// result is read after both shorts, so a body shorter than 7 bytes throws before result is
    /// assigned.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     temp1                       = br.ReadByte();
     temp2                       = br.ReadByte();
     temp3                       = br.ReadInt16();
     temp4                       = br.ReadInt16();
     result                      = br.ReadByte();
    }

  }

  /// <summary>
  /// A single uint id makes a fixed 4-byte body.
  /// </summary>
  public class C2LRequestQueryShare : CBaseMsg
  {

    public uint              id                                                   ;
    public C2LRequestQueryShare()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( id                                                  );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     id                                                   = br.ReadUInt32();
    }

  }

  /// <summary>
  /// Fixed 12-byte body: two uints, one ushort and two single bytes, with uiResult at offset 8.
  /// </summary>
  public class L2CAckQueryShareResult : CBaseMsg
  {

    public uint              uiRewardShare                                        ;
    public uint              uiCountShare                                         ;
    public ushort            uiResult                                             ;
    /// <summary>
    /// Despite the ui prefix this is a byte, so it holds at most 255, as does uiWeekShare below.
    /// </summary>
    public byte              uiDayShare                                           ;
    public byte              uiWeekShare                                          ;
    public L2CAckQueryShareResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiRewardShare                                       );
      bw.Write( uiCountShare                                        );
      bw.Write( uiResult                                            );
      bw.Write( uiDayShare                                          );
      bw.Write( uiWeekShare                                         );
    }

    /// <summary>
    /// The byte widths here must match Write exactly; reading uiResult as a byte instead of a
    /// ushort would shift both share counters by one position.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiRewardShare                                        = br.ReadUInt32();
     uiCountShare                                         = br.ReadUInt32();
     uiResult                                             = br.ReadUInt16();
     uiDayShare                                           = br.ReadByte();
     uiWeekShare                                          = br.ReadByte();
    }

  }

  /// <summary>
  /// Same wire layout as L2CAckRankListResult: two uints, then a stRankAvatarInfoList that reads
  /// itself.
  /// </summary>
  public class G2CAckAllRankList : CBaseMsg
  {

    public uint              uiRankType                                           ;
    public uint              uiSelfRank                                           ;
    /// <summary>
    /// Built by the field initializer so the Read below can fill it directly; it persists across
    /// Read calls on the same message object.
    /// </summary>
    public stRankAvatarInfoList sRankList = new stRankAvatarInfoList();
    public G2CAckAllRankList()
    {

    }

    /// <summary>
    /// Emits the two rank fields in the same order that Read takes them.
    /// </summary>
    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiRankType                                          );
      bw.Write( uiSelfRank                                          );
    }

    /// <summary>
    /// Reads rank type, then self rank, then the rank list. Each uint takes four little-endian
    /// bytes.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     // The list follows the two rank fields, in the order Write puts them and as in
     // L2CAckRankListResult. A reader that swaps this order would take list bytes as rank type and
     // self rank.
     uiRankType                                           = br.ReadUInt32();
     uiSelfRank                                           = br.ReadUInt32();
     sRankList.Read(br);
    }

  }

  /// <summary>
  /// Same 8-byte layout as C2LRequestRankList, with uiStart first and uiRankType second.
  /// </summary>
  public class C2GReqAllRankList : CBaseMsg
  {

    public uint              uiStart                                              ;
    public uint              uiRankType                                           ;
    public C2GReqAllRankList()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiStart                                             );
      bw.Write( uiRankType                                          );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiStart                                              = br.ReadUInt32();
     uiRankType                                           = br.ReadUInt32();
    }

  }

  /// <summary>
  /// A fixed 4-byte body holding only uiHeadID.
  /// </summary>
  public class C2LReqeustHandleHead : CBaseMsg
  {

    public uint              uiHeadID                                             ;
    public C2LReqeustHandleHead()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiHeadID                                            );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiHeadID                                             = br.ReadUInt32();
    }

  }

  /// <summary>
  /// A one-byte body; uiResult is a byte here, so it ranges from 0 to 255.
  /// </summary>
  public class L2CAckHeadResult : CBaseMsg
  {

    public byte              uiResult                                             ;
    public L2CAckHeadResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiResult                                            );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiResult                                             = br.ReadByte();
    }

  }

  /// <summary>
  /// Every byte of the body belongs to stAttribute, since Write and Read both delegate to it and
  /// add nothing of their own.
  /// </summary>
  public class L2CSendClientAttrInfo : CBaseMsg
  {
    /// <summary>
    /// Created when the message is constructed, so both Write and Read can call into it without a
    /// null check.
    /// </summary>
    public stAttribute attr = new stAttribute();
    public L2CSendClientAttrInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      attr.Write(bw) ;
    }

    public override void Read(System.IO.BinaryReader br)
    {
      attr.Read(br) ;
    }

  }

  /// <summary>
  /// A byte followed by a ushort makes 3 bytes; BinaryWriter adds no alignment padding, so index
  /// starts at offset 1, and index = 258 gives the bytes type, 02, 01.
  /// </summary>
  public class C2LRequestEquipStrengthen : CBaseMsg
  {

    public byte                    type                        ;
    public ushort                  index                       ;
    public C2LRequestEquipStrengthen()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( type                           );
      bw.Write( index                          );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     type                        = br.ReadByte();
     index                       = br.ReadUInt16();
    }

  }

  /// <summary>
  /// A one-byte body carrying result.
  /// </summary>
  public class L2CAckEquipStrengthen : CBaseMsg
  {

    public byte              result                                               ;
    public L2CAckEquipStrengthen()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( result                                              );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     result                                               = br.ReadByte();
    }

  }

  /// <summary>
  /// Has no fields, so Write adds no bytes and Read consumes none; the message carries meaning only
  /// through its type.
  /// </summary>
  public class C2LNotifyGuideOver : CBaseMsg
  {
    public C2LNotifyGuideOver()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
    }

    public override void Read(System.IO.BinaryReader br)
    {
    }

  }

  /// <summary>
  /// The body is a single string written through Utility, so its length depends entirely on
  /// receiptData and how Utility encodes it.
  /// </summary>
  public class C2LVerifyPayPlatformIos : CBaseMsg
  {

    public string                  receiptData                 ;
    public C2LVerifyPayPlatformIos()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      Utility.Write( receiptData, bw , false );
    }

    /// <summary>
    /// Uses the same false flag as Write so the string is decoded the way it was encoded.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     receiptData                 = Utility.ReadString(br,false);
    }

  }

  /// <summary>
  /// A one-byte body carrying result, 0 to 255.
  /// </summary>
  public class L2CVerifyPayPlatformIosResoult : CBaseMsg
  {

    public byte              result                                               ;
    public L2CVerifyPayPlatformIosResoult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( result                                              );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     result                                               = br.ReadByte();
    }

  }

  /// <summary>
  /// Starts with a nested stLgoinPersion, then a uint and a string; uiTime lines up only if
  /// ubase.Read consumes exactly the bytes ubase.Write produced.
  /// </summary>
  public class C2RRequestEnterRelation : CBaseMsg
  {
    /// <summary>
    /// Allocated with the message, so Read fills this existing instance rather than replacing it.
    /// </summary>
    public stLgoinPersion ubase = new stLgoinPersion();
    public uint              uiTime                                               ;
    public string              szSign                                               ;
    public C2RRequestEnterRelation()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      ubase.Write(bw) ;
      bw.Write( uiTime                                              );
      Utility.Write( szSign, bw , false );
    }

    /// <summary>
    /// Keeps the nested structure first, then uiTime, then szSign, matching Write; any reordering
    /// misaligns every later field.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
      ubase.Read(br) ;
     uiTime                                               = br.ReadUInt32();
     szSign                                               = Utility.ReadString(br,false);
    }

  }

  /// <summary>
  /// A 2-byte body; uiResult is a ushort here, so it ranges from 0 to 65535.
  /// </summary>
  public class R2CAckEnterRelationResult : CBaseMsg
  {

    public ushort            uiResult                                             ;
    public R2CAckEnterRelationResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiResult                                            );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiResult                                             = br.ReadUInt16();
    }

  }

  /// <summary>
  /// The entire body is one stBasePersion, written and read through that type.
  /// </summary>
  public class R2CSendClientPlayerInfo : CBaseMsg
  {
    public stBasePersion ubase = new stBasePersion();
    public R2CSendClientPlayerInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      ubase.Write(bw) ;
    }

    public override void Read(System.IO.BinaryReader br)
    {
      ubase.Read(br) ;
    }

  }

  /// <summary>
  /// On the read side the body is only a stPersionList, so its size is set by that list's own
  /// encoding.
  /// </summary>
  public class R2CSendClientRelationInfo : CBaseMsg
  {
    public stPersionList persions = new stPersionList();
    public R2CSendClientRelationInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
    }

    public override void Read(System.IO.BinaryReader br)
    {
     persions.Read(br);                                            ;
    }

  }

  /// <summary>
  /// The body read here is only a stMessageList.
  /// </summary>
  public class R2CSendClientMessageInfo : CBaseMsg
  {
    public stMessageList messages = new stMessageList();
    public R2CSendClientMessageInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
    }

    public override void Read(System.IO.BinaryReader br)
    {
     messages.Read(br);                                            ;
    }

  }

  /// <summary>
  /// Wraps one stMessage, the same body C2RRequestSendMessage carries, so the two share one byte
  /// layout.
  /// </summary>
  public class R2CNotifyClientMessageInfo : CBaseMsg
  {
    public stMessage message = new stMessage();
    public R2CNotifyClientMessageInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      message.Write(bw) ;
    }

    public override void Read(System.IO.BinaryReader br)
    {
      message.Read(br) ;
    }

  }

  /// <summary>
  /// The whole body is a single stPersion, delegated in both directions.
  /// </summary>
  public class R2CNotifyClientPersionInfo : CBaseMsg
  {
    public stPersion persion = new stPersion();
    public R2CNotifyClientPersionInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      persion.Write(bw) ;
    }

    public override void Read(System.IO.BinaryReader br)
    {
      persion.Read(br) ;
    }

  }

  /// <summary>
  /// A 9-byte fixed prefix (byte byIndex, then ulong uiValue) followed by the Utility-encoded
  /// szValue.
  /// </summary>
  public class C2RRequestUpdateInfo : CBaseMsg
  {

    public byte                    byIndex                     ;
    /// <summary>
    /// Written as eight little-endian bytes; uiValue = 1 goes out as 01 followed by seven zero
    /// bytes.
    /// </summary>
    public ulong                   uiValue                     ;
    public string                  szValue                     ;
    public C2RRequestUpdateInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( byIndex                        );
      bw.Write( uiValue                        );
      Utility.Write( szValue, bw , false );
    }

    /// <summary>
    /// The string is read last, so any short or missing string bytes make Utility.ReadString handle
    /// the end of the stream rather than a numeric read.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     byIndex                     = br.ReadByte();
     uiValue                     = br.ReadUInt64();
     szValue                     = Utility.ReadString(br,false);
    }

  }

  /// <summary>
  /// Same fields as C2RRequestUpdateInfo with an 8-byte uiPlayerId in front, giving a 17-byte fixed
  /// prefix before szValue; reading one as the other would misalign every field by eight bytes.
  /// </summary>
  public class R2CNotifyClientUpdateInfo : CBaseMsg
  {

    public ulong                   uiPlayerId                  ;
    public byte                    byIndex                     ;
    public ulong                   uiValue                     ;
    public string                  szValue                     ;
    public R2CNotifyClientUpdateInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiPlayerId                     );
      bw.Write( byIndex                        );
      bw.Write( uiValue                        );
      Utility.Write( szValue, bw , false );
    }

    /// <summary>
    /// Read order is ulong, byte, ulong, string, matching Write.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiPlayerId                  = br.ReadUInt64();
     byIndex                     = br.ReadByte();
     uiValue                     = br.ReadUInt64();
     szValue                     = Utility.ReadString(br,false);
    }

  }

  /// <summary>
  /// The body is one stMessage, delegated to that type in both directions.
  /// </summary>
  public class C2RRequestSendMessage : CBaseMsg
  {
    public stMessage message = new stMessage();
    public C2RRequestSendMessage()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      message.Write(bw) ;
    }

    public override void Read(System.IO.BinaryReader br)
    {
      message.Read(br) ;
    }

  }

  /// <summary>
  /// A 2-byte ushort result.
  /// </summary>
  public class R2CAckSendMessageResult : CBaseMsg
  {

    public ushort            uiResult                                             ;
    public R2CAckSendMessageResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiResult                                            );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiResult                                             = br.ReadUInt16();
    }

  }

  /// <summary>
  /// Fixed 12-byte body: ushort radius, two single bytes, then two 4-byte floats at offsets 4 and
  /// 8.
  /// </summary>
  public class C2RRequestNeighbour : CBaseMsg
  {

    public ushort            uiRadius                                             ;
    public byte              uiNeighbourType                                      ;
    /// <summary>
    /// A byte, so at most 255 can be requested in one message.
    /// </summary>
    public byte              uiCount                                              ;
    /// <summary>
    /// A 32-bit float keeps about seven significant decimal digits; 116.3974771 cannot be held
    /// exactly and its last digits are rounded when stored here.
    /// </summary>
    public float             fLongitude                                           ;
    public float             fLatitude                                            ;
    public C2RRequestNeighbour()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiRadius                                            );
      bw.Write( uiNeighbourType                                     );
      bw.Write( uiCount                                             );
      bw.Write( fLongitude                                          );
      bw.Write( fLatitude                                           );
    }

    /// <summary>
    /// BinaryReader.ReadSingle takes the same four little-endian bytes that
    /// BinaryWriter.Write(float) produced, so each coordinate comes back with the same bits that
    /// were sent.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiRadius                                             = br.ReadUInt16();
     uiNeighbourType                                      = br.ReadByte();
     uiCount                                              = br.ReadByte();
     fLongitude                                           = br.ReadSingle();
     fLatitude                                            = br.ReadSingle();
    }

  }

  /// <summary>
  /// A 3-byte prefix (byte type, ushort result) followed by a stBasePersionList read by that type.
  /// </summary>
  public class R2CAckNeighbourResult : CBaseMsg
  {

    public byte              uiNeighbourType                                      ;
    public ushort            uiResult                                             ;
    public stBasePersionList persions = new stBasePersionList();
    public R2CAckNeighbourResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiNeighbourType                                     );
      bw.Write( uiResult                                            );
    }

    /// <summary>
    /// uiResult is a ushort at offset 1, so the list begins at offset 3.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiNeighbourType                                      = br.ReadByte();
     uiResult                                             = br.ReadUInt16();
     persions.Read(br);
    }

  }

  /// <summary>
  /// A 9-byte prefix (ulong player id, byte handle type) followed by the Utility-encoded szRemark.
  /// </summary>
  public class C2RRequestHandleRelation : CBaseMsg
  {

    public ulong             uiPlayerId                                           ;
    public byte              uiHandleType                                         ;
    public string            szRemark                                             ;
    public C2RRequestHandleRelation()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiPlayerId                                          );
      bw.Write( uiHandleType                                        );
      Utility.Write( szRemark, bw , false );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiPlayerId                                           = br.ReadUInt64();
     uiHandleType                                         = br.ReadByte();
     szRemark                                             = Utility.ReadString(br,false);
    }

  }

  /// <summary>
  /// An 11-byte prefix (8 + 1 + 2) followed by a stBasePersion and then a stRelationPersion, each
  /// serialized by its own type.
  /// </summary>
  public class R2CAckHandleRelationResult : CBaseMsg
  {

    public ulong             uiPlayerId                                           ;
    public byte              uiHandleType                                         ;
    public ushort            uiResult                                             ;
    public stBasePersion basepersion = new stBasePersion();
    public stRelationPersion relation = new stRelationPersion();
    public R2CAckHandleRelationResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiPlayerId                                          );
      bw.Write( uiHandleType                                        );
      bw.Write( uiResult                                            );
      basepersion.Write(bw) ;
      relation.Write(bw) ;
    }

    /// <summary>
    /// basepersion has to be read before relation, since the bytes of the second begin exactly
    /// where the first's Read stops.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiPlayerId                                           = br.ReadUInt64();
     uiHandleType                                         = br.ReadByte();
     uiResult                                             = br.ReadUInt16();
      basepersion.Read(br) ;
      relation.Read(br) ;
    }

  }

  /// <summary>
  /// A 2-byte body holding uiCount.
  /// </summary>
  public class C2RRequestRecommend : CBaseMsg
  {

    public ushort            uiCount                                              ;
    public C2RRequestRecommend()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiCount                                             );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiCount                                              = br.ReadUInt16();
    }

  }

  /// <summary>
  /// A ushort result at offset 0, followed by a stBasePersionList.
  /// </summary>
  public class R2CAckRecommendResult : CBaseMsg
  {

    public ushort            uiResult                                             ;
    public stBasePersionList persions = new stBasePersionList();
    public R2CAckRecommendResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiResult                                            );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiResult                                             = br.ReadUInt16();
     persions.Read(br);
    }

  }

  /// <summary>
  /// The string comes first, so the offset of uiCount depends on how many bytes Utility.Write used
  /// for szName.
  /// </summary>
  public class C2RRequestSeekByName : CBaseMsg
  {

    public string            szName                                               ;
    public ushort            uiCount                                              ;
    public C2RRequestSeekByName()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      Utility.Write( szName, bw , false );
      bw.Write( uiCount                                             );
    }

    /// <summary>
    /// Reads the string and then the ushort; reversing them would read two bytes of string data as
    /// uiCount.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     szName                                               = Utility.ReadString(br,false);
     uiCount                                              = br.ReadUInt16();
    }

  }

  /// <summary>
  /// Same layout as R2CAckRecommendResult: a ushort result, then a stBasePersionList.
  /// </summary>
  public class R2CAckSeekByNameResult : CBaseMsg
  {

    public ushort            uiResult                                             ;
    public stBasePersionList persions = new stBasePersionList();
    public R2CAckSeekByNameResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiResult                                            );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiResult                                             = br.ReadUInt16();
     persions.Read(br);
    }

  }

  /// <summary>
  /// A single ulong makes an 8-byte body.
  /// </summary>
  public class C2RRequestSeekByID : CBaseMsg
  {

    public ulong             uiPlayerId                                           ;
    public C2RRequestSeekByID()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiPlayerId                                          );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiPlayerId                                           = br.ReadUInt64();
    }

  }

  /// <summary>
  /// A ushort result followed by a stBasePersion and then a stRelationPersion, the same tail as
  /// R2CAckHandleRelationResult without its 9-byte front.
  /// </summary>
  public class R2CAckSeekByIDResult : CBaseMsg
  {

    public ushort            uiResult                                             ;
    public stBasePersion basepersion = new stBasePersion();
    public stRelationPersion relation = new stRelationPersion();
    public R2CAckSeekByIDResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiResult                                            );
      basepersion.Write(bw) ;
      relation.Write(bw) ;
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiResult                                             = br.ReadUInt16();
      basepersion.Read(br) ;
      relation.Read(br) ;
    }

  }

  /// <summary>
  /// Fixed 12-byte body: ulong player id, two single bytes, and a ushort page at offset 10.
  /// </summary>
  public class C2RRequestMessagePage : CBaseMsg
  {

    public ulong             uiPlayerId                                           ;
    public byte              uiMessageType                                        ;
    /// <summary>
    /// A byte, so a page holds at most 255 entries as requested.
    /// </summary>
    public byte              uiCount                                              ;
    /// <summary>
    /// A ushort, so pages 0 to 65535 can be addressed.
    /// </summary>
    public ushort            uiPage                                               ;
    public C2RRequestMessagePage()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiPlayerId                                          );
      bw.Write( uiMessageType                                       );
      bw.Write( uiCount                                             );
      bw.Write( uiPage                                              );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiPlayerId                                           = br.ReadUInt64();
     uiMessageType                                        = br.ReadByte();
     uiCount                                              = br.ReadByte();
     uiPage                                               = br.ReadUInt16();
    }

  }

  /// <summary>
  /// An 18-byte fixed prefix (8 + 4 + 1 + 1 + 2 + 2) followed by a stMessageList.
  /// </summary>
  public class R2CAckMessagePageResult : CBaseMsg
  {

    public ulong             uiPlayerId                                           ;
    /// <summary>
    /// A uint, four bytes, placed directly after the 8-byte player id at offset 8.
    /// </summary>
    public uint              uiMaxItem                                            ;
    public byte              uiMessageType                                        ;
    public byte              uiCount                                              ;
    public ushort            uiPage                                               ;
    public ushort            uiResult                                             ;
    public stMessageList messages = new stMessageList();
    public R2CAckMessagePageResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiPlayerId                                          );
      bw.Write( uiMaxItem                                           );
      bw.Write( uiMessageType                                       );
      bw.Write( uiCount                                             );
      bw.Write( uiPage                                              );
      bw.Write( uiResult                                            );
    }

    /// <summary>
    /// The list is read only after all six fixed fields, starting at offset 18.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiPlayerId                                           = br.ReadUInt64();
     uiMaxItem                                            = br.ReadUInt32();
     uiMessageType                                        = br.ReadByte();
     uiCount                                              = br.ReadByte();
     uiPage                                               = br.ReadUInt16();
     uiResult                                             = br.ReadUInt16();
     messages.Read(br);
    }

  }

  /// <summary>
  /// Same 12-byte layout as C2RRequestMessagePage, with uiPersionType in place of uiMessageType.
  /// </summary>
  public class C2RRequestRelationPage : CBaseMsg
  {

    public ulong             uiPlayerId                                           ;
    public byte              uiPersionType                                        ;
    public byte              uiCount                                              ;
    public ushort            uiPage                                               ;
    public C2RRequestRelationPage()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiPlayerId                                          );
      bw.Write( uiPersionType                                       );
      bw.Write( uiCount                                             );
      bw.Write( uiPage                                              );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     uiPlayerId                                           = br.ReadUInt64();
     uiPersionType                                        = br.ReadByte();
     uiCount                                              = br.ReadByte();
     uiPage                                               = br.ReadUInt16();
    }

  }

  /// <summary>
  /// Same 18-byte prefix as R2CAckMessagePageResult, but the tail is a stPersionList rather than a
  /// stMessageList.
  /// </summary>
  public class R2CAckRelationPageResult : CBaseMsg
  {

    public ulong             uiPlayerId                                           ;
    public uint              uiMaxItem                                            ;
    public byte              uiPersionType                                        ;
    public byte              uiCount                                              ;
    public ushort            uiPage                                               ;
    public ushort            uiResult                                             ;
    public stPersionList relations = new stPersionList();
    public R2CAckRelationPageResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( uiPlayerId                                          );
      bw.Write( uiMaxItem                                           );
      bw.Write( uiPersionType                                       );
      bw.Write( uiCount                                             );
      bw.Write( uiPage                                              );
      bw.Write( uiResult                                            );
    }

    /// <summary>
    /// Field widths and order match R2CAckMessagePageResult, so only the list type read at the end
    /// differs.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     uiPlayerId                                           = br.ReadUInt64();
     uiMaxItem                                            = br.ReadUInt32();
     uiPersionType                                        = br.ReadByte();
     uiCount                                              = br.ReadByte();
     uiPage                                               = br.ReadUInt16();
     uiResult                                             = br.ReadUInt16();
     relations.Read(br);
    }

  }

  /// <summary>
  /// An 8-byte playerid followed by a stChatRoom serialized by that type.
  /// </summary>
  public class C2RRequestCreateRoom : CBaseMsg
  {

    public ulong             playerid                                             ;
    public stChatRoom roomInfo = new stChatRoom();
    public C2RRequestCreateRoom()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      roomInfo.Write(bw) ;
    }

    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
      roomInfo.Read(br) ;
    }

  }

  /// <summary>
  /// Fixed 13-byte body: ulong playerid, uint roomid, byte result.
  /// </summary>
  public class R2CAckCreateRoomResult : CBaseMsg
  {

    public ulong             playerid                                             ;
    /// <summary>
    /// Four bytes here, while L2CNotifyEnterRoom carries its room id as eight bytes.
    /// </summary>
    public uint              roomid                                               ;
    public byte              result                                               ;
    public R2CAckCreateRoomResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( roomid                                              );
      bw.Write( result                                              );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     roomid                                               = br.ReadUInt32();
     result                                               = br.ReadByte();
    }

  }

  /// <summary>
  /// Fixed 12-byte body: ulong playerid then uint roomid.
  /// </summary>
  public class C2RRequestDestoryRoom : CBaseMsg
  {

    public ulong             playerid                                             ;
    public uint              roomid                                               ;
    public C2RRequestDestoryRoom()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( roomid                                              );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     roomid                                               = br.ReadUInt32();
    }

  }

  /// <summary>
  /// Fixed 21-byte body (8 + 8 + 4 + 1), the same layout as R2CNotifyEntityLeaveRoom.
  /// </summary>
  public class R2CAckDestoryRoomResult : CBaseMsg
  {

    public ulong             playerid                                             ;
    public ulong             selfid                                               ;
    public uint              roomid                                               ;
    public byte              result                                               ;
    public R2CAckDestoryRoomResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( selfid                                              );
      bw.Write( roomid                                              );
      bw.Write( result                                              );
    }

    /// <summary>
    /// Both leading ulongs are the same width, so swapping playerid and selfid would not fail but
    /// would exchange their values.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     selfid                                               = br.ReadUInt64();
     roomid                                               = br.ReadUInt32();
     result                                               = br.ReadByte();
    }

  }

  /// <summary>
  /// A 16-byte prefix (ulong playerid, uint oldRoomid, uint roomid) followed by an accountList
  /// written and read by that type.
  /// </summary>
  public class C2RRequestAddRoomMembers : CBaseMsg
  {

    public ulong             playerid                                             ;
    /// <summary>
    /// Sent before roomid; since both are uints, a reversed order on one side would swap the two
    /// ids without any error.
    /// </summary>
    public uint              oldRoomid                                            ;
    public uint              roomid                                               ;
    public accountList members = new accountList();
    public C2RRequestAddRoomMembers()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( oldRoomid                                           );
      bw.Write( roomid                                              );
      members.Write(bw);
    }

    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     oldRoomid                                            = br.ReadUInt32();
     roomid                                               = br.ReadUInt32();
     members.Read(br);
    }

  }

  /// <summary>
  /// A 17-byte prefix (8 + 8 + 1), then a stChatRoom and, in Read, an accountList that starts where
  /// roomInfo.Read stops.
  /// </summary>
  public class R2CAckAddRoomMembersResult : CBaseMsg
  {

    public ulong             playerid                                             ;
    public ulong             selfid                                               ;
    public byte              result                                               ;
    /// <summary>
    /// Allocated with the message so roomInfo.Read and roomInfo.Write need no null check.
    /// </summary>
    public stChatRoom roomInfo = new stChatRoom();
    public accountList members = new accountList();
    public R2CAckAddRoomMembersResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( selfid                                              );
      bw.Write( result                                              );
      roomInfo.Write(bw) ;
    }

    /// <summary>
    /// roomInfo must be read before members, because the list's bytes begin only after the whole
    /// stChatRoom.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     selfid                                               = br.ReadUInt64();
     result                                               = br.ReadByte();
      roomInfo.Read(br) ;
     members.Read(br);
    }

  }

  /// <summary>
  /// A 12-byte prefix (ulong playerid, uint roomid) followed by an accountList.
  /// </summary>
  public class C2RRequestRemoveRoomMembers : CBaseMsg
  {

    public ulong             playerid                                             ;
    public uint              roomid                                               ;
    public accountList members = new accountList();
    public C2RRequestRemoveRoomMembers()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( roomid                                              );
      members.Write(bw);
    }

    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     roomid                                               = br.ReadUInt32();
     members.Read(br);
    }

  }

  /// <summary>
  /// The same 21-byte prefix as R2CAckDestoryRoomResult, followed on the read side by an
  /// accountList.
  /// </summary>
  public class R2CAckRemoveRoomMembersResult : CBaseMsg
  {

    public ulong             playerid                                             ;
    public ulong             selfid                                               ;
    public uint              roomid                                               ;
    public byte              result                                               ;
    public accountList members = new accountList();
    public R2CAckRemoveRoomMembersResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( selfid                                              );
      bw.Write( roomid                                              );
      bw.Write( result                                              );
    }

    /// <summary>
    /// The four fixed fields take 21 bytes, and members.Read starts at offset 21.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     selfid                                               = br.ReadUInt64();
     roomid                                               = br.ReadUInt32();
     result                                               = br.ReadByte();
     members.Read(br);
    }

  }

  /// <summary>
  /// Fixed 21-byte body: two ulongs, a uint roomid and a byte result.
  /// </summary>
  public class R2CNotifyEntityLeaveRoom : CBaseMsg
  {

    public ulong             playerid                                             ;
    public ulong             selfid                                               ;
    public uint              roomid                                               ;
    public byte              result                                               ;
    public R2CNotifyEntityLeaveRoom()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( selfid                                              );
      bw.Write( roomid                                              );
      bw.Write( result                                              );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     selfid                                               = br.ReadUInt64();
     roomid                                               = br.ReadUInt32();
     result                                               = br.ReadByte();
    }

  }

  /// <summary>
  /// The same 21-byte prefix as R2CNotifyEntityLeaveRoom, followed by a stBasePersionList read in
  /// Read.
  /// </summary>
  public class R2CNotifyEntityEnterRoom : CBaseMsg
  {

    public ulong             playerid                                             ;
    public ulong             selfid                                               ;
    public uint              roomid                                               ;
    public byte              result                                               ;
    public stBasePersionList members = new stBasePersionList();
    public R2CNotifyEntityEnterRoom()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( selfid                                              );
      bw.Write( roomid                                              );
      bw.Write( result                                              );
    }

    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     selfid                                               = br.ReadUInt64();
     roomid                                               = br.ReadUInt32();
     result                                               = br.ReadByte();
     members.Read(br);
    }

  }

  /// <summary>
  /// A 13-byte prefix (8 + 4 + 1), two Utility strings, then a 4-byte float; voicetime's offset
  /// depends on the encoded lengths of both strings.
  /// </summary>
  public class C2RRequestRoomMessage : CBaseMsg
  {

    public ulong             playerid                                             ;
    public uint              roomid                                               ;
    public byte              chattype                                             ;
    public string            content                                              ;
    public string            voiceid                                              ;
    /// <summary>
    /// A 32-bit float written with BinaryWriter, four little-endian bytes at the end of the body.
    /// </summary>
    public float             voicetime                                            ;
    public C2RRequestRoomMessage()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( roomid                                              );
      bw.Write( chattype                                            );
      Utility.Write( content, bw , false );
      Utility.Write( voiceid, bw , false );
      bw.Write( voicetime                                           );
    }

    /// <summary>
    /// content must be read before voiceid, and both before voicetime, or the float would be taken
    /// from string bytes.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     roomid                                               = br.ReadUInt32();
     chattype                                             = br.ReadByte();
     content                                              = Utility.ReadString(br,false);
     voiceid                                              = Utility.ReadString(br,false);
     voicetime                                            = br.ReadSingle();
    }

  }

  /// <summary>
  /// Extends the layout of C2RRequestRoomMessage with selfid, name and time: ulong, ulong, string,
  /// uint, uint, byte, string, string, float.
  /// </summary>
  public class R2CAckRoomMessage : CBaseMsg
  {

    public ulong             playerid                                             ;
    public ulong             selfid                                               ;
    public string            name                                                 ;
    /// <summary>
    /// A uint stored as four bytes between name and roomid, so its offset depends on the encoded
    /// length of name.
    /// </summary>
    public uint              time                                                 ;
    public uint              roomid                                               ;
    public byte              chattype                                             ;
    public string            content                                              ;
    public string            voiceid                                              ;
    public float             voicetime                                            ;
    public R2CAckRoomMessage()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( selfid                                              );
      Utility.Write( name, bw , false );
      bw.Write( time                                                );
      bw.Write( roomid                                              );
      bw.Write( chattype                                            );
      Utility.Write( content, bw , false );
      Utility.Write( voiceid, bw , false );
      bw.Write( voicetime                                           );
    }

    /// <summary>
    /// Three strings sit between numeric fields here, so every field after name depends on each
    /// Utility.ReadString call consuming exactly what its Utility.Write produced.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     selfid                                               = br.ReadUInt64();
     name                                                 = Utility.ReadString(br,false);
     time                                                 = br.ReadUInt32();
     roomid                                               = br.ReadUInt32();
     chattype                                             = br.ReadByte();
     content                                              = Utility.ReadString(br,false);
     voiceid                                              = Utility.ReadString(br,false);
     voicetime                                            = br.ReadSingle();
    }

  }

  /// <summary>
  /// A 9-byte prefix (ulong playerid, byte roomtype) followed by an intList written and read by
  /// that type.
  /// </summary>
  public class C2RRequestChatRooomInfo : CBaseMsg
  {

    public ulong             playerid                                             ;
    public byte              roomtype                                             ;
    /// <summary>
    /// Allocated with the message, so roomlist.Write and roomlist.Read always have an instance to
    /// work on.
    /// </summary>
    public intList roomlist = new intList();
    public C2RRequestChatRooomInfo()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( roomtype                                            );
      roomlist.Write(bw);
    }

    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     roomtype                                             = br.ReadByte();
     roomlist.Read(br);
    }

  }

  /// <summary>
  /// A 10-byte prefix (ulong playerid, byte result, byte roomtype) followed on the read side by a
  /// chatRoomList.
  /// </summary>
  public class R2CAckChatRoomInfoResult : CBaseMsg
  {

    public ulong             playerid                                             ;
    public byte              result                                               ;
    public byte              roomtype                                             ;
    public chatRoomList roominfo = new chatRoomList();
    public R2CAckChatRoomInfoResult()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( playerid                                            );
      bw.Write( result                                              );
      bw.Write( roomtype                                            );
    }

    /// <summary>
    /// result comes before roomtype, both one byte wide; swapping them would exchange their values
    /// silently.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     playerid                                             = br.ReadUInt64();
     result                                               = br.ReadByte();
     roomtype                                             = br.ReadByte();
     roominfo.Read(br);
    }

  }

  /// <summary>
  /// Fixed 8-byte body of two 32-bit floats, longitude first, in the same order as the last 8 bytes
  /// of C2RRequestNeighbour.
  /// </summary>
  public class C2RRequestUpdateLongLat : CBaseMsg
  {

    public float             fLongitude                                           ;
    public float             fLatitude                                            ;
    public C2RRequestUpdateLongLat()
    {

    }

    public override void Write(System.IO.BinaryWriter bw)
    {
      bw.Write( fLongitude                                          );
      bw.Write( fLatitude                                           );
    }

    /// <summary>
    /// Reads the two floats in the order Write wrote them; each keeps about seven significant
    /// decimal digits, as in C2RRequestNeighbour.
    /// </summary>
    public override void Read(System.IO.BinaryReader br)
    {
     fLongitude                                           = br.ReadSingle();
     fLatitude                                            = br.ReadSingle();
    }

  }

}
