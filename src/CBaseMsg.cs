/*
 * Base for message bodies; subclasses override Write and Read to serialize themselves.
 */
using System.IO;
///<summary>
///功能描述:网络消息基类
///</summary>
public class CBaseMsg
{
    public virtual void Write(BinaryWriter bw)
    {
    }
    public virtual void Read(BinaryReader br)
    {
    }
}
