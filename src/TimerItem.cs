/*
 * Counts time in fixed steps on a Unity object and reports each step to Lua callbacks, then fires
 * an end callback. Awake looks the callbacks up by name in the owner table. StartWithData replaces
 * them and makes ticks report time remaining instead of fraction done.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;

public class TimerItem : MonoBehaviour {

	private float elapsedTime;
	private LuaTable _ownerTable;
	private LuaFunction _tickCallback;
	private LuaFunction _endCallback;

	public  float totalTime = 1f;
	public float delayTime = 1f;
	public string Owner = string.Empty;
	public string callback = string.Empty;
	public string endCallback = string.Empty;
	private bool _bPercentage = true;

	void Awake(){
		_ownerTable = LuaManager.Instance.GetTable (Owner);
		if (_ownerTable != null) {
			_tickCallback = _ownerTable.GetLuaFunction (callback);
			_endCallback = _ownerTable.GetLuaFunction (endCallback);
		}
	}

	public  void start () {
        SampleDebuger.LogGreen("================== TimerItem start~");
        // Stopping first keeps a restart from running two countdowns at once.
        stop();
		elapsedTime = 0;
		StartCoroutine ("countDownEvent");
	}

	public  void stop(){
        SampleDebuger.LogGreen("-----------------  TimerItem stop~");
        StopCoroutine ("countDownEvent");
	}

	IEnumerator countDownEvent(){
		while (elapsedTime <= totalTime) {
			yield return new WaitForSeconds (delayTime);
			elapsedTime += delayTime;
			// With totalTime 10 and delayTime 1, the third step gives 0.3 as a fraction, or 7
			// remaining.
			float tickValue = _bPercentage ? elapsedTime / totalTime : totalTime - elapsedTime;
			if (_tickCallback != null) {
				if (_ownerTable != null) {
					_tickCallback.Call (new object[] { _ownerTable, tickValue });
				} else {
					_tickCallback.Call (new object[] { tickValue });
				}
			}
			if (elapsedTime >= totalTime) {
				if (_endCallback != null) {
					if (_ownerTable != null) {
						_endCallback.Call (new object[] { _ownerTable });
					} else {
						_endCallback.Call ();
					}
				}
				StopCoroutine ("countDownEvent");
				yield break;
			}
		}
	}

	public void StartWithData(int duration, LuaFunction tickCB, LuaFunction endCB, LuaTable owner){
		this.totalTime = duration;
		this._tickCallback = tickCB;
		this._endCallback = endCB;
		this._ownerTable = owner;
		// From here on, ticks pass seconds remaining, not the fraction done.
		this._bPercentage = false;
		this.start ();
	}
}
