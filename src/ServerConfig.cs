// 服务器地址配置
public class ServerConfig
{
	static ServerConfig _instance;
    public string NoticeUrl;
	public string LoginServerIP;
	public int LoginServerPort;
    public string IMServerIP;
    public int IMServerPort;
	public string PatchUrl;
	public string InstallUrl;
	// The login address of each row of Config.ServerList, from the settings.
	public string[] ServerList;

	public static ServerConfig Instance
	{
		// Reads the file lazily on first access; Reset may be called again to reload it.
		get { if (_instance == null) Reset(); return _instance; }
	}

	public static void Reset()
	{
		_instance = FileUtil.ReadJsonFromFile<ServerConfig>("Config/cfg_storeServer.json");
		// Column 0 of row i in Config.ServerList is overwritten with ServerList[i]. A missing
		// array leaves the table unchanged, and the table must have at least as many rows as the
		// array has entries.
		for (int i = 0; _instance.ServerList != null && i < _instance.ServerList.Length; i++)
			Config.ServerList[i, 0] = _instance.ServerList[i];
	}
}
