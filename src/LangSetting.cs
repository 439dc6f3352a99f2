/*
 * ScriptableObject singleton that holds a list of string dictionaries. Instance loads the asset
 * named LangSetting from a Resources folder on first use, and if that yields nothing it creates an
 * empty in-memory instance.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "LangSetting")]
public class LangSetting : ScriptableObject
{
	const string AssetName = "LangSetting";
    private static LangSetting instance;

	[SerializeField]
	public List<Dictionary<string,string>> LangList = new List<Dictionary<string,string>>();

    public static LangSetting Instance
	{
		get
		{
			if(instance == null)
			{
                var resource = Resources.Load(AssetName);
                instance = resource as LangSetting;

                if (instance == null)
                {
                    instance = ScriptableObject.CreateInstance<LangSetting>();
                }
			}
            return instance;
		}
	}
}
