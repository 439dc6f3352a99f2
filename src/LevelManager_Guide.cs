/*
 * Turns touch gestures into attack orders during a level. A press on one of the player's own cells
 * starts a drag; while the finger stays down, LateUpdate raycasts under it each frame and adds
 * every own cell it crosses, selecting the cell and its line. On release the cell under the finger
 * becomes the target and the gathered attackers go to GuideControl or, once the guide ID reaches
 * 20, to the server, after which all selection state is cleared. The attacker view list and ID
 * list are always changed together, and lines only show if InitLineObject registered them.
 */
using UnityEngine;
using System.Collections.Generic;
using Lean;

public class LevelManager_Guide : MonoBehaviour
{
	public bool pause;
    
	//目标点特效
	public UITargetState targetStateScript;
	
	//出击点预设体
	public GameObject sphereNode;
	//出击线预设体
	public RectTransform lineNode;
	
	//线脚本实例列表
	List<Line> lineScriptList = new List<Line>();

	//出击点脚本实例列表
	List<CellRootView> mAttackerScriptList = new List<CellRootView>();
	//出击点Id列表
	List<uint> mAttackerIdList = new List<uint>();			
	
	//目标点脚本实例
	CellRootView _targetScript;
	//线脚本实例
	Line _AttackerLineSpt;
	//手指出击线脚本示例列表
	List<Line> _AttackerLineSptList = new List<Line>();
	//正在拖动的手指
	LeanFinger _draggingFinger;
	//线预设体路径
	public string _linePath = "Common/line";

	//实例
	static LevelManager_Guide _instance;
	/// <summary>
	/// Set in Awake, so it is null before any Awake and points at the most recently awakened
	/// instance.
	/// </summary>
	public static LevelManager_Guide Instance {
		get {
			return _instance;
		}
	}
	void Awake(){
		_instance = this;
	}


    //创建球体
	public void CreateSphere(uint id, SphereModel model)
    {
        // Nothing is created unless sphereNode is assigned; the view is stored on the model as
        // sphereScript, which SceneMgr later reads for owner and skin data.
        if (sphereNode != null)
        {
            CellRootView view = CellRootView.Create(id,model);
            model.sphereScript = view;
        }
    }

	//创建出击线实例
	public void InitLineObject(uint id){
		// Each line is tied to a sphere ID and kept in lineScriptList, the list AddAttackerLine
		// searches; calling this twice for one ID adds two lines that are selected together.
		if(lineNode != null){
			GameObject lineObject = AssetManager.Instance.GetEnityPrefab(_linePath);
			Line SptObject = Line.Create(lineObject,lineNode,id,EntityManager.Instance.GetSphere(id));
			
			lineScriptList.Add(SptObject);
		}
	}

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static LeanTouch events from
	/// reaching a disabled or destroyed manager.
	/// </summary>
	protected virtual void OnEnable(){
		LeanTouch.OnFingerDown 	+= OnFingerDown;
		LeanTouch.OnFingerUp   	+= OnFingerUp;
		LeanTouch.OnFingerDrag 	+= OnFingerDrag;		
		LeanTouch.OnFingerTap  	+= OnFingerTap;		
	}
	protected virtual void OnDisable(){
		LeanTouch.OnFingerDown 	-= OnFingerDown;
		LeanTouch.OnFingerUp   	-= OnFingerUp;
		LeanTouch.OnFingerDrag 	-= OnFingerDrag;	
		LeanTouch.OnFingerTap  	-= OnFingerTap;		
	}	
	
	protected virtual void LateUpdate(){
		// Runs each frame while a drag is active, so sliding over further own cells keeps adding
		// them to the selection.
		if (_draggingFinger != null){
			_foundAttackers(_draggingFinger);
		}
	}
	
	//寻找举报点
	bool _foundAttackers(LeanFinger finger){
		// The finger is stored before the hit test, so a miss still leaves it set and OnFingerDown
		// resets it. The raycast uses a zero direction, testing only the point under the finger,
		// and the cell view is read from the hit collider's parent.
		_draggingFinger = finger;
		
		//从鼠标点击位置向目标位置发出一条射线
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(finger.ScreenPosition),Vector2.zero, 1000f, Config.objectLayer);
		
		//如果射线是否有碰触到
		if(hit.collider != null){
			//获得碰触在检测到的collider身上，挂载的脚本
			CellRootView curAttackerScript = hit.transform.parent.GetComponent<CellRootView>();
			
			//如果脚本为非空，说明点击到的为一个举报点
			if(curAttackerScript != null && curAttackerScript.IsMine()){
				
				//如果列表中不包含此脚本，直接添加
				if(!mAttackerScriptList.Contains(curAttackerScript)){
					//添加到列表
					mAttackerScriptList.Add(curAttackerScript);
					//添加举报点下的Id
					mAttackerIdList.Add(curAttackerScript.id);
                    //调用选中函数
                    curAttackerScript.Select();
                }
				
				//检查并添加出击线
				AddAttackerLine(curAttackerScript);				
				// True whenever an own cell is under the finger, even one already selected; the
				// Contains checks keep Select from running twice for one cell in a gesture.
				return true;
			}
		}
		return false;
	}

	//添加出击点，轨迹特效
	void AddAttackerLine(CellRootView curAttackerScript){
		// Every line is scanned without stopping at the first match, so _AttackerLineSpt ends as
		// the last matching line.
		foreach(Line lineScript in lineScriptList){
			if(lineScript.GetLineID() == curAttackerScript.id){
				_AttackerLineSpt = lineScript;
				if(!_AttackerLineSptList.Contains(_AttackerLineSpt)){
					_AttackerLineSptList.Add(_AttackerLineSpt);
                    _AttackerLineSpt.Select(curAttackerScript);
				}
			}
		}
	}
	

	public void OnFingerDrag(LeanFinger finger){
		// Refreshes all selected lines on any finger's drag, not only the dragging finger's.
		foreach(Line lineScript in _AttackerLineSptList){
			lineScript.UpdatePos();
		}
	}
	//触屏幕幕手指点击时调用
	public void OnFingerDown(LeanFinger finger) {	
		//手指点击不能点击到GUI
		if(!finger.IsOverGui_Mask){
			//寻找拖动的手指
			if (_foundAttackers(finger)){
					_draggingFinger = finger;
			}else{
				// A press that misses an own cell clears the stored finger, so LateUpdate stops
				// collecting.
				_draggingFinger = null;
			}
		}
	}
	
	//结束触屏幕幕手指点击时调用
	public void OnFingerUp(LeanFinger finger) {
		// Lines are deselected here because _clearLines later only empties the list.
		foreach(Line lineScript in _AttackerLineSptList){
			lineScript.Deselect();
		}


		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(finger.ScreenPosition),Vector2.zero, 1000f, Config.objectLayer);
		
		CellRootView endTargetScript = null;
		// 0 remains the ID when nothing is hit.
		uint endTargetID = 0;
		if(hit.collider != null){
			endTargetScript = hit.transform.parent.GetComponent<CellRootView>();
			endTargetID = endTargetScript.id;	
		}
		//结束点击的手指 与 出击点的手指相同 ，即手指拉起后，触碰到的对象不一定属于举报点集合
		if (finger == _draggingFinger){
			//如果结束触碰的目标点不为null
			if(endTargetScript != null){
				//如果结束触碰的目标点包含在举报点集合中（即：从自己的举报点射来的线射到了自己的举报点身上）
				if(mAttackerScriptList.Contains(endTargetScript)){
					//从举报点集合中移除
					mAttackerScriptList.Remove(endTargetScript);
					//从举报点的ID集合中移除
					mAttackerIdList.Remove(endTargetID);
                    //调用选中函数
                    endTargetScript.Deselect();
                }
				// A target that was itself selected is dropped from the attackers first: dragging
				// from A over B and releasing on B sends only A to B. Releasing a lone A on itself
				// empties the list, and _releaseCells then does nothing.
				_releaseCells(endTargetScript);
			}
		}else if(endTargetScript != null && endTargetScript == _targetScript){//_draggingFinger有可能为null
			_releaseCells(endTargetScript);
		}
		
		//清空线
		_clearLines();

        //清空手指选择
        _clearSelection();
		
		// Every release ends with no selected cells, no lines and no dragging finger, whether or
		// not an attack was sent.
		_targetScript = null;
		_draggingFinger = null;


	}
	
	//触屏幕幕手指点击时调用	手指触碰时调用
	public void OnFingerTap(LeanFinger finger){				
		//清空选择
		_clearSelection();
	}

	//手指拉起时出击
	public void _releaseCells(CellRootView target){
		if(mAttackerScriptList.Count > 0){
			//攻击特效
			if(targetStateScript != null){
                targetStateScript.Create(target.transform.localPosition, target.transform.localScale);
			}

            // GuideID 19 stays local through GuideControl; 20 and above send
            // CLIENT_REQUEST_INVADE_CELL through SceneMgr.
            if (PlayerModel.Player.GuideID < 20)
            {
                GuideControl.Instance.Attack(mAttackerIdList, target.id);
            }
            else
            {
                SceneMgr.Instance.RequestAttackClientToServer(target.id, mAttackerIdList);
            }
            //清空选择
			_clearSelection ();
		}
	}

	//清空线
	public void _clearLines(){
		_AttackerLineSptList.Clear();
		_AttackerLineSpt = null;
	}
	
	//清空选择 
	public void _clearSelection(){
		//遍历举报点集合，被选中的举报点调用Deselect方法以及从集合中移除
		foreach(CellRootView attackerScript in mAttackerScriptList)
        {
			// Each cell is deselected before both lists are cleared together, keeping views and
			// IDs in step.
			attackerScript.Deselect();
		}

        //清空Id集合数据
        mAttackerIdList.Clear();
        //清空举报点集合数据
        mAttackerScriptList.Clear ();
    }
    public bool IsTouchingEnity()
    {
        // True from a press on an own cell until the finger is released.
        return _draggingFinger != null;
    }

	void OnDestroy()
	{
		// Destroying this manager also clears GameMgr's state.
		GameMgr.Instance.Clear ();
	}
}
