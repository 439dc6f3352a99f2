/*
 * Keeps inspector-set art and tuning tables alive across scenes, and the getters below look them
 * up by faction number. The Instance getter instantiates a prefab on first use. Awake on that
 * object then stores itself as the instance and keeps it across scene loads.
 */
using UnityEngine;

public class DataConfig : MonoBehaviour {

	static DataConfig _instance = null;
	public static DataConfig Instance {
		get {
			// The getter relies on the new object's Awake assigning _instance before it returns.
			if (_instance == null) {
				GameObject prefab = AssetManager.Instance.GetUIPrefab("Common/UIDataConfig");
				GameObject obj = GameObject.Instantiate (prefab);
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.one;
			}
			return _instance;
		}
	}


	public float powerPlusTime;
	//导弹皮肤
	public string[] missleSkins;
	//细胞颜色贴图
	public string[] cellColorNames;
	public Sprite[] cellColor;
	//导弹颜色贴图
	public Sprite[] missileColor;
	//导弹瞄准框颜色贴图
	public Sprite[] missileLightColor;

	//阵营颜色
	public Color[] factionColors;
	//团队颜色
	public Color[] teamColors;

	//细胞速度
	public float[] robitSpeeds;
	//细胞旋转速度
	public float[] rotateSpeed;
	//圆形边数
	public int[] segments;
	//线的宽度
	public int[] widths;
	//线材质
	public Material lineMaterial;
	public Transform[] circelCenter;
	public Color lineColor;
	public float[] guideSoundTimes;
	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad (this);
	}
	/// <summary>
	/// Faction -1 reads entry 10, and other factions are 1-based, so faction 3 reads
	/// factionColors[2]. GetTeamColor below follows the same rule.
	/// </summary>
	public Color GetFactionColor(int faction)
    {
        if (faction == -1)
        {
            return factionColors[10];
        }
        return factionColors[faction - 1];
    }
    public Color GetTeamColor(int faction)
    {
        if (faction == -1)
        {
            return teamColors[10];
        }
        return teamColors[faction - 1];
    }

	/// <summary>
	/// Unlike the color tables, these arrays are indexed by faction directly, so -1 and 0 both read
	/// entry 0 and faction 3 reads entry 3.
	/// </summary>
	public string GetColorName(int faction)
	{
		if (faction == -1)
		{
			return cellColorNames[0];
		}
		return cellColorNames[faction];
	}
    
	public Sprite GetColorSprite(int faction)
    {
        if (faction == -1)
        {
            return cellColor[0];
        }
        return cellColor[faction];
    }
	public Sprite GetMissileColorSprite(int faction)
	{
		if (faction == -1)
		{
			return missileColor[0];
		}
		return missileColor[faction];
	}
	public Sprite GetMissileLightColorSprite(int faction)
	{
		if (faction == -1)
		{
			return missileLightColor[0];
		}
		return missileLightColor[faction];
	}
}
