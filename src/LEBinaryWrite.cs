/*
 * Collects values in an in-memory stream through a BinaryWriter, whose number overloads write
 * little-endian bytes. Each method forwards to one Write overload, and CLuaMsg later copies the
 * stream out as a message body.
 */
using System.Text;
using System.IO;
///<summary>
///功能描述:模拟写二进制流为小端编码
///</summary>
public class LEBinaryWrite
{
    public BinaryWriter bw;
    public LEBinaryWrite()
    {
        MemoryStream ms = new MemoryStream();
        bw = new BinaryWriter(ms);
    }
    public void WriteBool(bool value)
    {
        bw.Write(value);
    }
    public void WriteByte(byte value)
    {
        bw.Write(value);
    }
    /// <summary>
    /// A char is written in the writer's encoding, UTF-8 by default, so it may take more than one
    /// byte.
    /// </summary>
    public void WriteChar(char ch)
    {
        bw.Write(ch);
    }
    public void WriteDecimal(decimal value)
    {
        bw.Write(value);
    }
    public void WriteDouble(double value)
    {
        bw.Write(value);
    }
    public void WriteFloat(float value)
    {
        bw.Write(value);
    }
    public void WriteInt(int value)
    {
        bw.Write(value);
    }
    public void WriteLong(long value)
    {
        bw.Write(value);
    }
    public void WriteSbyte(sbyte value)
    {
        bw.Write(value);
    }
    public void WriteShort(short value)
    {
        bw.Write(value);
    }
    public void WriteUshort(ushort value)
    {
        bw.Write(value);
    }
    /// <summary>
    /// 写汉字，前几位表示长度
    /// </summary>
    public void WriteString(string str)
    {
        string sTemp = string.Empty;
        if (str != null)
            sTemp = str;
        var bytes = Encoding.UTF8.GetBytes(sTemp);
        // The prefix counts UTF-8 bytes, not characters; "ab" writes 02 00 then 61 62, while null
        // or empty writes only 00 00.
        ushort nLen = (ushort)bytes.Length;
        bw.Write(nLen);
        if (nLen > 0)
            bw.Write(bytes);
    }
    public void WriteUint(uint value)
    {
        bw.Write(value);
    }
    /// <summary>
    /// Widening to ulong makes this write eight bytes even though the argument is 32-bit.
    /// </summary>
    public void WriteUlong(uint value)
    {
        ulong val = value;
        bw.Write(val);
    }
    /// <summary>
    /// Parses decimal text into a ulong and writes its eight bytes; text that isn't a valid ulong
    /// throws.
    /// </summary>
    public void WriteUlongForString(string value)
    {
        bw.Write(ulong.Parse(value));
    }
    public void WriteLEUlong(LEUlong value)  //写ulong64
    {
        bw.Write(value.ulValue);
    }
    public void WriteBytes(byte[] buffer)//直接写
    {
        bw.Write(buffer);
    }
    public void WriteChars(char[] chars)
    {
        bw.Write(chars);
    }
    /// <summary>
    /// Writes count elements of buffer starting at index.
    /// </summary>
    public void WriteBytesSub(byte[] buffer, int index, int count)
    {
        bw.Write(buffer, index, count);
    }
    public void WriteCharsSub(char[] chars, int index, int count)
    {
        bw.Write(chars, index, count);
    }
}
