/*
 * Defines message classes that each hold public fields and override CBaseMsg's Write and Read to
 * put those fields on, and take them off, a binary stream. In every class, Write and Read handle
 * the same fields in the same order. That lets a reader consume exactly what the matching writer
 * produced, and changing order or type on one side only shifts every later field. Numbers go
 * through BinaryWriter and BinaryReader at their fixed widths in little-endian form. Strings go
 * through Utility with a false flag, and nested structures write themselves.
 */
using System.IO;

namespace Protocol
{
	/// <summary>
	/// Fixed 10-byte layout: a 2-byte token, a 4-byte key, then a 4-byte accountId, narrower than
	/// the 8-byte uiAccountId fields elsewhere in these messages.
	/// </summary>
	public class C2GEnterServerInfo : CBaseMsg
	{
		public ushort token;
		public uint key;
		public uint accountId;

		public C2GEnterServerInfo()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.token);
			bw.Write(this.key);
			bw.Write(this.accountId);
		}

		public override void Read(BinaryReader br)
		{
			this.token = br.ReadUInt16();
			this.key = br.ReadUInt32();
			this.accountId = br.ReadUInt32();
		}
	}

	/// <summary>
	/// Three ushorts, always 6 bytes; job and sex are read back in the order written.
	/// </summary>
	public class C2GReqCreateRoleInfo : CBaseMsg
	{
		public ushort token;
		public ushort job;
		public ushort sex;

		public C2GReqCreateRoleInfo()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.token);
			bw.Write(this.job);
			bw.Write(this.sex);
		}

		public override void Read(BinaryReader br)
		{
			this.token = br.ReadUInt16();
			this.job = br.ReadUInt16();
			this.sex = br.ReadUInt16();
		}
	}

	public class G2CEnterWorldInfo : CBaseMsg
	{
		public ushort token;

		public G2CEnterWorldInfo()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.token);
		}

		public override void Read(BinaryReader br)
		{
			this.token = br.ReadUInt16();
		}
	}

	public class C2GRequestEnterSimpleScene : CBaseMsg
	{
		public ulong uiAccountId;
		public ulong uiRoomId;
		public byte byHandleType;
		public uint uiTime;
		public string szSign;

		public C2GRequestEnterSimpleScene()
		{
		}

		/// <summary>
		/// The fixed part is 8 + 8 + 1 + 4 = 21 bytes, and the string comes last, so its length
		/// never shifts the numeric fields.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiAccountId);
			bw.Write(this.uiRoomId);
			bw.Write(this.byHandleType);
			bw.Write(this.uiTime);
			Utility.Write(this.szSign, bw, false);
		}

		public override void Read(BinaryReader br)
		{
			this.uiAccountId = br.ReadUInt64();
			this.uiRoomId = br.ReadUInt64();
			this.byHandleType = br.ReadByte();
			this.uiTime = br.ReadUInt32();
			this.szSign = Utility.ReadString(br, false);
		}
	}

	public class G2CAckEnterSimpleSceneResult : CBaseMsg
	{
		public byte uiResult;

		public G2CAckEnterSimpleSceneResult()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiResult);
		}

		public override void Read(BinaryReader br)
		{
			this.uiResult = br.ReadByte();
		}
	}

	public class G2CAckHandleSimpleSceneResult : CBaseMsg
	{
		public uint uiBeginTime;
		public byte uiResult;

		public G2CAckHandleSimpleSceneResult()
		{
		}

		/// <summary>
		/// 5 bytes: the 4-byte uiBeginTime precedes the 1-byte uiResult, and Read must keep that
		/// order.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiBeginTime);
			bw.Write(this.uiResult);
		}

		public override void Read(BinaryReader br)
		{
			this.uiBeginTime = br.ReadUInt32();
			this.uiResult = br.ReadByte();
		}
	}

	public class G2CAckClientEliminate : CBaseMsg
	{
		public int cupChange;

		public G2CAckClientEliminate()
		{
		}

		/// <summary>
		/// cupChange is a signed 32-bit value, so negative changes round-trip intact.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.cupChange);
		}

		public override void Read(BinaryReader br)
		{
			this.cupChange = br.ReadInt32();
		}
	}

	/// <summary>
	/// Same 6-byte layout as L2CUpdateAvatarInfo: a 2-byte type followed by a 4-byte value.
	/// </summary>
	public class G2CUpdateAvatarInfo : CBaseMsg
	{
		public ushort uiType;
		public uint uiValue;

		public G2CUpdateAvatarInfo()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiType);
			bw.Write(this.uiValue);
		}

		public override void Read(BinaryReader br)
		{
			this.uiType = br.ReadUInt16();
			this.uiValue = br.ReadUInt32();
		}
	}

	public class G2CSendClientAttrInfo : CBaseMsg
	{
		public stAttribute attr;

		/// <summary>
		/// Creating attr here gives Write and Read an instance to call into without a prior
		/// assignment; its own Write and Read define every byte of this message.
		/// </summary>
		public G2CSendClientAttrInfo()
		{
			this.attr = new stAttribute();
		}

		public override void Write(BinaryWriter bw)
		{
			this.attr.Write(bw);
		}

		public override void Read(BinaryReader br)
		{
			this.attr.Read(br);
		}
	}

	public class G2CAckClientDieInfo : CBaseMsg
	{
		public uint life;
		public ulong selfId;
		public string selfName;
		public string name;
		public string rankName;
		public uint scupNum;
		public int cupChange;
		public int rankChange;

		public G2CAckClientDieInfo()
		{
		}

		/// <summary>
		/// Three strings sit between the fixed-width fields, so the reader must consume all three
		/// before it reaches scupNum; cupChange and rankChange are signed and can carry negative
		/// values.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.life);
			bw.Write(this.selfId);
			Utility.Write(this.selfName, bw, false);
			Utility.Write(this.name, bw, false);
			Utility.Write(this.rankName, bw, false);
			bw.Write(this.scupNum);
			bw.Write(this.cupChange);
			bw.Write(this.rankChange);
		}

		public override void Read(BinaryReader br)
		{
			this.life = br.ReadUInt32();
			this.selfId = br.ReadUInt64();
			this.selfName = Utility.ReadString(br, false);
			this.name = Utility.ReadString(br, false);
			this.rankName = Utility.ReadString(br, false);
			this.scupNum = br.ReadUInt32();
			this.cupChange = br.ReadInt32();
			this.rankChange = br.ReadInt32();
		}
	}
}
