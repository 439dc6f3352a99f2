/*
 * Shows the looping shield effect for a moment: showShieldProtectFX spawns it under the given node
 * and starts a coroutine that, 0.25 s later, destroys that node together with its children.
 */
using UnityEngine;
using System.Collections;

public class CellShieldProtectEffect : MonoBehaviour
{

    private GameObject shieldProtectFx;
    private Coroutine shieldProtectFxRoutine;
    private Transform _nodeTs;

    public void showShieldProtectFX(Transform parentTs)
    {
        _nodeTs = parentTs;
        string prefabPath = "Effect/HuDun/Prefab/HuDunXunHuan";
        GameObject prefab = AssetManager.Instance.GetEnityPrefab(prefabPath);
        shieldProtectFx = GameObject.Instantiate(prefab);
        shieldProtectFx.transform.SetParent(parentTs, false);
        shieldProtectFx.transform.localPosition = new Vector3(0f, 0f, -1f);
        shieldProtectFxRoutine = StartCoroutine(playShieldProtectFX());
    }

    IEnumerator playShieldProtectFX()
    {
        if (null == shieldProtectFx)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.25f);
        removeShieldProtectFX();
    }

    private void removeShieldProtectFX()
    {
        // Destroys the whole node passed in, not just the effect.
        GameObject.DestroyObject(_nodeTs.gameObject);
    }
}
