/*
 * Serializes a 2-byte type and a 4-byte value, six bytes in all, the same layout as
 * G2CUpdateAvatarInfo.
 */
using System.IO;

namespace Protocol
{
	public class L2CUpdateAvatarInfo : CBaseMsg
	{
		public ushort uiType;
		public uint uiValue;

		public L2CUpdateAvatarInfo()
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

}
