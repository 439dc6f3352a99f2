/// <summary>
/// Maps attack result codes 0 to 15 to short Chinese messages, one table entry per code.
/// </summary>
public class ServerError {

	private static ServerError _instance = null;
	public static ServerError Instance{
		get{
			if(_instance == null){
				_instance = new ServerError();
			}
			return _instance;
		}
	}

	private string[] AttackError = new string[16]{
		"成功"
		,"数据错误"
		,"参数错误"
		,"无场景"
		,"无玩家"
		,"有玩家"
		,"不在场景"
		,"没权"
		,"没钱"
		,"不在线"
		,"最大人数限制"
		,"有阻挡"
		,"无cell"
		,"自己的cell"
		,"不是自己的cell"
		,"类型错误"
	};

	/// <summary>
	/// A code indexes the table directly, so 13 returns entry 13; negative codes and codes of 16 or
	/// more return string.Empty instead of throwing.
	/// </summary>
	public string GetAttackError(int key){
		string AttackResult = string.Empty;
		if(key >= 0 && key < AttackError.Length){
			AttackResult = AttackError[key];
		}
		return AttackResult;
	}

}
