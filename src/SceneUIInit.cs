/*
 * When a scene loads, it clears pooled entities and short-lived assets, hides every cached UI,
 * unloads unused assets, and then opens each name in showUIs in array order, so the last one is
 * drawn on top.
 */
using UnityEngine;

public class SceneUIInit : MonoBehaviour
{	
	//场景默认打开的UI
	public string[] showUIs;
	//需要关闭的UI
	public string[] resetUIs;
	
	void Awake()
	{
        AssetManager.Instance.CleanEnityPool();
        AssetManager.Instance.CleanShortAssets();

        UGuiManager.Instance.CloseAll();
        Resources.UnloadUnusedAssets();

		for(int i=0;i<showUIs.Length;i++)
        {
            if(GameMgr.Instance.curGameMode == GameType.Reset)
            {
			    UGuiManager.Instance.Open(showUIs[i]);
            }
            else
            {
                UGuiManager.Instance.Open(showUIs[i]);
            }
		}
	}
}
