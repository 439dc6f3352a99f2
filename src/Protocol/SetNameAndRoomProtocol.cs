/*
 * Defines three messages: a name request, a name result carrying a 2-byte code and the name, and a
 * room request. Each writes its fields to a binary stream and reads them back in the same order,
 * with strings handled by Utility with a false flag.
 */
using System.IO;

namespace Protocol
{
	public class C2LRequestSetName : CBaseMsg
	{
		public string szUserName;

		public C2LRequestSetName()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			Utility.Write(this.szUserName, bw, false);
		}

		public override void Read(BinaryReader br)
		{
			this.szUserName = Utility.ReadString(br, false);
		}
	}

	public class L2CAckSetNameResult : CBaseMsg
	{
		public ushort uiResult;
		public string szUserName;

		public L2CAckSetNameResult()
		{
		}

		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.uiResult);
			Utility.Write(this.szUserName, bw, false);
		}

		public override void Read(BinaryReader br)
		{
			this.uiResult = br.ReadUInt16();
			this.szUserName = Utility.ReadString(br, false);
		}
	}

	public class C2LRequestHandleRoom : CBaseMsg
	{
		public byte byHandleType;
		public uint uiMapId;

		public C2LRequestHandleRoom()
		{
		}

		/// <summary>
		/// Always 5 bytes: a 1-byte handle type, then a 4-byte map id.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			bw.Write(this.byHandleType);
			bw.Write(this.uiMapId);
		}

		public override void Read(BinaryReader br)
		{
			this.byHandleType = br.ReadByte();
			this.uiMapId = br.ReadUInt32();
		}
	}
}
