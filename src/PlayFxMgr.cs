/*
 * Plays a win or loss effect under a given transform, floats a colored result text, and after 1.5
 * seconds removes the effect and opens the rank menu. It is a lazily created singleton on its own
 * GameObject, and _playFX with _playFXRoutine track the one effect in flight.
 */
using System.Collections;
using UnityEngine;

public class PlayFxMgr : MonoBehaviour
{
    private static PlayFxMgr s_Instance = null;

    public static PlayFxMgr Instance
    {
        get
        {
            // Created on first access by adding the component to a new GameObject, so no scene
            // object is needed.
            if (s_Instance == null)
            {
                s_Instance =
                       new GameObject("PlayFxMgr(Singleton)").AddComponent<PlayFxMgr>();
            }

            return s_Instance;
        }
     }

     GameObject _playFX;
     Coroutine _playFXRoutine;

   public void ShowFX(Transform Ts, string fxPath,uint winIdx)
   {
        GameObject fx = AssetManager.Instance.GetEnityPrefab(fxPath);
        // Only the latest effect is tracked; an earlier one still shown is stopped and destroyed
        // first, so the rank screen opens once.
        if (_playFX != null)
        {
            StopCoroutine(_playFXRoutine);
            DestroyObject(_playFX);
        }
        _playFX = Instantiate(fx);
        // false keeps the prefab's local position, rotation and scale relative to Ts.
        _playFX.transform.SetParent(Ts, false);
        _playFXRoutine = StartCoroutine(playFX());

        // A winIdx equal to the local player's Label shows the green ally text; any other value
        // shows the red enemy text.
        if (winIdx == PlayerModel.Player.Label)
        {
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("PlayFxMgr_AllyWin"), 20, Color.green);
        }
        else
        {
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("PlayFxMgr_EnemyWin"), 20, Color.red);
        }
    }

    IEnumerator playFX()
    {
        if (null == _playFX)
            yield break;

        yield return new WaitForSeconds(1.5f);
        removeFX();
    }

   protected void removeFX()
   {
        DestroyObject(_playFX);
        // Cleared so the next ShowFX finds no effect in flight.
        _playFX = null;
        UGuiManager.Instance.Open("Menu/UI_Rank_up");
    }
}
