/*
 * Wraps a buffer built by LEBinaryWrite as a message body, so that Write copies the whole stream
 * from its start into the target writer.
 */
using System.IO;
///<summary>
///功能描述:发送给C#Lua脚本的消息
///</summary>
public class CLuaMsg : CBaseMsg
{
    public LEBinaryWrite leBw;
    public CLuaMsg( LEBinaryWrite _leBw )
    {
        leBw = _leBw;
    }
    public override void Write( BinaryWriter bw )
    {
        byte[] bytes = new byte[ leBw.bw.BaseStream.Length ];
        leBw.bw.BaseStream.Seek(0, SeekOrigin.Begin);
        leBw.bw.BaseStream.Read(bytes, 0, bytes.Length);
        // Leaving the position at zero means later writes to leBw overwrite the buffer from its
        // start.
        leBw.bw.BaseStream.Seek(0, SeekOrigin.Begin);
        bw.Write(bytes);
    }
}
