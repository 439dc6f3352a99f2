/*
 * Runs a timed removal: showStrikeFX stores the parent transform and starts a coroutine. If that
 * transform is set, the coroutine waits 0.85 seconds and then sends "Drop" to this object's
 * components.
 */
using UnityEngine;
using System.Collections;

public class CellStrikeEffect : MonoBehaviour {
    GameObject _strikeFx=null;
    Coroutine _playStrikeFXRoutine;
    Transform _nodeTs;
    public void showStrikeFX(uint faction,Transform parentTs,bool isSelfHit){
        _nodeTs=parentTs;
		_playStrikeFXRoutine=StartCoroutine (playStrikeFX());
    }
    IEnumerator playStrikeFX () {
        if (null == _nodeTs) {
            yield break;//跳转函数结束位置
        }
        yield return new WaitForSeconds (0.85f);
		removeStrikeFX();
    }
    protected void removeStrikeFX(){
        Recycle();
    }
    void Recycle()
    {
        this.SendMessage("Drop");
    }
}
