/*
 * A Unity component reached through a lazily created singleton. Send and SendIM wrap an
 * LEBinaryWrite buffer in CLuaMsg and hand it with an id to NetClient's matching method, and
 * ReadString decodes a length-prefixed string.
 */
using UnityEngine;
using Net;
using System.IO;
using System.Text;
/// <summary>
/// 功能描述:封装Net命名空间的网络库, 以供lua脚本调用
/// </summary>
public class LENetworkMgr : MonoBehaviour
{
	private static LENetworkMgr s_Instance = null;
	public static LENetworkMgr Instance
	{
		get
		{
			// The first access creates a GameObject and adds this component, so no scene setup is
			// needed.
			if( s_Instance == null ) {
				GameObject obj = new GameObject();
				obj.name = "LENetworkMgr(Singleton)";
				s_Instance = obj.AddComponent<LENetworkMgr>();
			}
			return s_Instance;
		}
	}
	public void Send(ushort sendId,LEBinaryWrite _leBw) 
	{
		CLuaMsg clm = new CLuaMsg(_leBw);
		Net.NetClient.Instance.Send(sendId, clm);
	}
	public void SendIM(ushort sendId, LEBinaryWrite _leBw)
	{
		CLuaMsg clm = new CLuaMsg(_leBw);
		Net.NetClient.Instance.SendIM(sendId, clm);
	}

    public static string ReadString(BinaryReader br, bool bUnicode)
    {
        // Reads the 2-byte byte count that WriteString writes; bUnicode picks UTF-16 instead of
        // UTF-8.
        ushort nLen = br.ReadUInt16();
        if (nLen > 0)
        {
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
