/*
 * Defines message classes for account creation, login, entry and avatar data, each writing its
 * public fields to a binary stream and reading them back in the identical order. Strings use
 * Utility with a false flag, and numbers use BinaryWriter and BinaryReader at fixed widths.
 * Because nothing marks field boundaries, any change to a Write must be mirrored in the matching
 * Read, or every later field is misread.
 */
using System.IO;

namespace Protocol
{
	public class C2LAccountCreate : CBaseMsg
	{
		public string szName;
		public string szPassword;

		public C2LAccountCreate()
		{
		}

		/// <summary>
		/// Only two strings, so the message size is set entirely by how Utility encodes them.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			Utility.Write(this.szName, bw, false);
			Utility.Write(this.szPassword, bw, false);
		}

		public override void Read(BinaryReader br)
		{
			this.szName = Utility.ReadString(br, false);
			this.szPassword = Utility.ReadString(br, false);
		}
	}

	public class L2CAccountCreateResult : CBaseMsg
	{
		public ushort uiResult;
		public string szName;
		public string szPassword;

		public L2CAccountCreateResult()
		{
		}

		/// <summary>
		/// The 2-byte uiResult comes first, ahead of the two strings.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiResult);
			Utility.Write(this.szName, bw, false);
			Utility.Write(this.szPassword, bw, false);
		}

		public override void Read(BinaryReader br)
		{
			this.uiResult = br.ReadUInt16();
			this.szName = Utility.ReadString(br, false);
			this.szPassword = Utility.ReadString(br, false);
		}
	}

	public class C2LGuestLogin : CBaseMsg
	{
		public string szName;
		public string szPassword;
		public uint uiServerId;

		public C2LGuestLogin()
		{
		}

		/// <summary>
		/// Both strings must be fully consumed before the 4-byte uiServerId is read.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			Utility.Write(this.szName, bw, false);
			Utility.Write(this.szPassword, bw, false);
			bw.Write(this.uiServerId);
		}

		public override void Read(BinaryReader br)
		{
			this.szName = Utility.ReadString(br, false);
			this.szPassword = Utility.ReadString(br, false);
			this.uiServerId = br.ReadUInt32();
		}
	}

	public class L2CGuestLoginResult : CBaseMsg
	{
		/// <summary>
		/// Read as a signed 16-bit value; L2CTelviNiaLoginResult reads the same two bytes as
		/// unsigned. Otherwise the two layouts match: 2 + 8 fixed bytes, three strings, then a
		/// 4-byte uiTime.
		/// </summary>
		public short uiResult;
		public ulong uiAccountId;
		public string szUser;
		public string szPassword;
		public string szSign;
		public uint uiTime;

		public L2CGuestLoginResult()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiResult);
			bw.Write(this.uiAccountId);
			Utility.Write(this.szUser, bw, false);
			Utility.Write(this.szPassword, bw, false);
			Utility.Write(this.szSign, bw, false);
			bw.Write(this.uiTime);
		}

		public override void Read(BinaryReader br)
		{
			this.uiResult = br.ReadInt16();
			this.uiAccountId = br.ReadUInt64();
			this.szUser = Utility.ReadString(br, false);
			this.szPassword = Utility.ReadString(br, false);
			this.szSign = Utility.ReadString(br, false);
			this.uiTime = br.ReadUInt32();
		}
	}

	public class C2LTelviNiaLogin : CBaseMsg
	{
		public string token;
		public string openid;
		public uint uiServerId;

		public C2LTelviNiaLogin()
		{
		}

		/// <summary>
		/// The two strings precede the 4-byte uiServerId, mirroring C2LGuestLogin's layout.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			Utility.Write(this.token, bw, false);
			Utility.Write(this.openid, bw, false);
			bw.Write(this.uiServerId);
		}

		public override void Read(BinaryReader br)
		{
			this.token = Utility.ReadString(br, false);
			this.openid = Utility.ReadString(br, false);
			this.uiServerId = br.ReadUInt32();
		}
	}

	public class L2CTelviNiaLoginResult : CBaseMsg
	{
		public ushort uiResult;
		public ulong uiAccountId;
		public string szUser;
		public string szPassword;
		public string szSign;
		public uint uiTime;

		public L2CTelviNiaLoginResult()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiResult);
			bw.Write(this.uiAccountId);
			Utility.Write(this.szUser, bw, false);
			Utility.Write(this.szPassword, bw, false);
			Utility.Write(this.szSign, bw, false);
			bw.Write(this.uiTime);
		}

		public override void Read(BinaryReader br)
		{
			this.uiResult = br.ReadUInt16();
			this.uiAccountId = br.ReadUInt64();
			this.szUser = Utility.ReadString(br, false);
			this.szPassword = Utility.ReadString(br, false);
			this.szSign = Utility.ReadString(br, false);
			this.uiTime = br.ReadUInt32();
		}
	}

	public class C2LRequestEnter : CBaseMsg
	{
		public ulong uiAccountId;
		public uint uiTime;
		public string szSign;
		public float fLongitude;
		public float fLatitude;

		public C2LRequestEnter()
		{
		}

		/// <summary>
		/// Coordinates are 4-byte IEEE singles written after the string, so a mismatched string
		/// length on either side corrupts both floats.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiAccountId);
			bw.Write(this.uiTime);
			Utility.Write(this.szSign, bw, false);
			bw.Write(this.fLongitude);
			bw.Write(this.fLatitude);
		}

		public override void Read(BinaryReader br)
		{
			this.uiAccountId = br.ReadUInt64();
			this.uiTime = br.ReadUInt32();
			this.szSign = Utility.ReadString(br, false);
			this.fLongitude = br.ReadSingle();
			this.fLatitude = br.ReadSingle();
		}
	}

	public class L2CAckEnterResult : CBaseMsg
	{
		public ushort uiResult;

		public L2CAckEnterResult()
		{
		}

		/// <summary>
		/// A single 2-byte unsigned result.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiResult);
		}

		public override void Read(BinaryReader br)
		{
			this.uiResult = br.ReadUInt16();
		}
	}

	public class L2CSendAvatarInfo : CBaseMsg
	{
		public stAvatarInfo AvatarInfo;
		public uint uiServerTime;
		/// <summary>
		/// One byte, so only values 0 to 255 fit.
		/// </summary>
		public byte uiTimeZone;

		/// <summary>
		/// The constructor creates AvatarInfo so Read has an instance to fill; its bytes come
		/// first, so its Read must consume exactly what its Write produced or uiServerTime and
		/// uiTimeZone are misread.
		/// </summary>
		public L2CSendAvatarInfo()
		{
			this.AvatarInfo = new stAvatarInfo();
		}

		public override void Write(BinaryWriter bw)
		{
			this.AvatarInfo.Write(bw);
			bw.Write(this.uiServerTime);
			bw.Write(this.uiTimeZone);
		}

		public override void Read(BinaryReader br)
		{
			this.AvatarInfo.Read(br);
			this.uiServerTime = br.ReadUInt32();
			this.uiTimeZone = br.ReadByte();
		}
	}
}
