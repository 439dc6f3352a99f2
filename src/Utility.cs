/*
 * Writes and reads strings as a 2-byte little-endian byte count followed by UTF-16 or UTF-8 bytes.
 * The reader must be given the same bUnicode flag the writer used.
 */
using System.IO;
using System.Text;
///<summary>
///功能描述:对网络数据流数据转换
///</summary>
public class Utility
{
    public static void Write(string str, BinaryWriter bw, bool bUnicode)
    {
        // Null is written like an empty string, as only a zero count.
        string sTemp = string.Empty;
        if (str != null)
            sTemp = str;
        byte[] bytes;
        if (bUnicode == true)
            bytes = Encoding.Unicode.GetBytes(sTemp);
        else
            bytes = Encoding.UTF8.GetBytes(sTemp);
        ushort nLen = (ushort)bytes.Length;
        bw.Write(nLen);
        if (nLen > 0)
            bw.Write(bytes);
    }
    public static string ReadString(BinaryReader br, bool bUnicode)
    {
        ushort nLen = br.ReadUInt16();
        if (nLen > 0)
        {
            // ReadBytes returns fewer than nLen bytes if the stream ends first.
            byte[] bytes = br.ReadBytes(nLen);
            string sTemp = string.Empty;
            if (bUnicode == true)
                sTemp = Encoding.Unicode.GetString(bytes);
            else
                sTemp = Encoding.UTF8.GetString(bytes);
            return sTemp;
        }
        else
            return string.Empty;
    }
}
