/*
 * Sets up cell views and handles battle-scene input. EntityManager calls CreateSphere and
 * InitLineObject for each new cell. LeanTouch finger events then let the player drag across their
 * own cells to select attackers and release over a cell to attack it. Attacker views and their ids
 * are kept in two parallel lists, and on release the ids go to the guide controller or the server.
 */
using UnityEngine;
using System.Collections.Generic;
using Lean;

public class LevelManager : MonoBehaviour
{	
	/// <summary>
	/// Set only in Awake, so Instance is null until a LevelManager exists, and EntityManager builds
	/// no views until then.
	/// </summary>
	static LevelManager _instance;
	public static LevelManager Instance
	{
		get
		{
			return _instance;
		}
	}
	#region 成员方法
	public bool pause = false;
	public string _linePath = "Common/line";

	public UITargetState targetStateScript;

	Line _AttackerLineSpt;
	
	List<Line> _AttackerLineSptList = new List<Line>();
	List<uint> mAttackerIdList = new List<uint>();
	
	public GameObject sphereNode;
	public RectTransform lineNode;
	List<Line> lineScriptList = new List<Line> ();
	
	List<CellRootView> mAttackerScriptList = new List<CellRootView>();
	CellRootView _targetScript;

	private LeanFinger _draggingFinger;




	#endregion

	#region unity方法
	void Awake()
	{
		_instance = this;
	}

	public void CreateSphere (uint id, SphereModel model)
	{

		// A view is built only when sphereNode is assigned, and the view is linked back onto the
		// model.
		if (sphereNode != null) {
			CellRootView cellScript = CellRootView.Create (id, model);
			model.sphereScript = cellScript;
			
		}
	}

	/// <summary>
	/// 初始化线
	/// </summary>
	/// <param name="id"></param>
	public void InitLineObject (uint id)
	{
		// One Line per cell id is kept in lineScriptList, where AddAttackerLine finds it by id.
		if (lineNode != null) {

			GameObject lineObj = AssetManager.Instance.GetEnityPrefab (_linePath);
			Line line = Line.Create (lineObj, lineNode, id, EntityManager.Instance.GetSphere(id));
			lineScriptList.Add (line);
		}
	}
	#endregion

	#region 操作方法
	protected virtual void OnEnable()
	{
		// Hook into the events we need
		Lean.LeanTouch.OnFingerDown += this.OnFingerDown;
		Lean.LeanTouch.OnFingerUp += this.OnFingerUp;
		Lean.LeanTouch.OnFingerDrag += this.OnFingerDrag;
		Lean.LeanTouch.OnFingerTap += this.OnFingerTap;
	}
	protected virtual void OnDisable()
	{
		// Unhook the events
		Lean.LeanTouch.OnFingerDown -= this.OnFingerDown;
		Lean.LeanTouch.OnFingerUp -= this.OnFingerUp;
		Lean.LeanTouch.OnFingerDrag -= this.OnFingerDrag;
		Lean.LeanTouch.OnFingerTap -= this.OnFingerTap;
	}
	
	protected virtual void LateUpdate()
	{
		// Re-checking the finger each frame while dragging lets the drag pick up further own cells
		// it passes over.
		if (_draggingFinger != null) {
			_foundAttackers(_draggingFinger);
		}
	}
	
	
	private bool _foundAttackers(LeanFinger finger) {
		_draggingFinger = finger;

		// A zero-direction ray hits whatever collider lies under the point on Config.objectLayer,
		// and the cell view sits on that collider's parent.
		RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (finger.ScreenPosition),Vector2.zero,1000,Config.objectLayer);
		if(hit2D.collider != null){
			CellRootView cur = hit2D.transform.parent.GetComponent<CellRootView>();
			if(cur != null){
				// An own cell is added once to both lists and selected. A cell not owned shows a
				// guide tip and the method returns false.
				if(cur.IsMine()){
					if(!mAttackerScriptList.Contains(cur))
					{
						mAttackerScriptList.Add(cur);
						mAttackerIdList.Add (cur.id);
						cur.Select();
					}
					
					AddAttackerLine(cur);
					
					return true;
				} else {
					UIGuideTip.Show(cur);
				}
			}
		}
		return false;
	}
	
	private void AddAttackerLine(CellRootView curAttackerScript)  {
		
		foreach (Line lineSpt in lineScriptList) {
			if (lineSpt.GetLineID () == curAttackerScript.id) {
				_AttackerLineSpt = lineSpt;
				if (!_AttackerLineSptList.Contains (_AttackerLineSpt)) {
					_AttackerLineSptList.Add (_AttackerLineSpt);
			
					_AttackerLineSpt.Select (curAttackerScript);
				}
			}
		}
	}
	
	public void OnFingerDrag(LeanFinger finger) {
		
		foreach (Line s in _AttackerLineSptList)
		{
			s.UpdatePos();
		}
	}
	
	public void OnFingerDown(LeanFinger finger)
	{

		if(!finger.IsOverGui_Mask){
			if (_foundAttackers(finger))
			{
				_draggingFinger = finger;
			}
			else
			{
				_draggingFinger = null;
			}
		}

	}
	
	public void OnFingerUp(LeanFinger finger)
	{
		foreach (Line s in _AttackerLineSptList)
		{
			s.Deselect();
		}

	

		Ray ray = finger.GetRay();
		RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (finger.ScreenPosition),Vector2.zero,1000,Config.objectLayer);

		CellRootView hitCell = null;


		uint targetId = 0;
		if(hit2D.collider != null){
		hitCell = hit2D.transform.parent.GetComponent<CellRootView>();
		// A hit without a CellRootView counts as no target; lines and selection are still cleared.
		if(hitCell != null){
			targetId = hitCell.id;
			}
		}
		// On a drag release the target cell is first removed from the attackers, so it does not
		// attack itself, and the rest are then sent against it.
		if (finger == _draggingFinger)
		{
			if (hitCell != null)
			{
				if (mAttackerScriptList.Contains(hitCell))
				{

					mAttackerScriptList.Remove(hitCell);
					mAttackerIdList.Remove (targetId);
					hitCell.Deselect();
				}
				
				//攻击
				_releaseCells(hitCell);
			}
		} else if (hitCell != null && hitCell == _targetScript) {
			//点中
			_releaseCells(hitCell);
		}

		// Drag state, lines and selection are cleared on every release.
		_targetScript = null;

		_draggingFinger = null;

		_clearLines();
		_clearSelection();
	}
	
	public void OnFingerTap(LeanFinger finger) {
		_clearSelection();
	}

	/// <summary>
	/// With no attackers selected, nothing is sent. Otherwise the target marker is shown, guide
	/// mode routes the ids to GuideControl while battle mode sends them to the server, and the
	/// selection is cleared.
	/// </summary>
	public void _releaseCells(CellRootView target) {
		//攻击
		if (mAttackerScriptList.Count > 0) {

			if (targetStateScript != null) {
				targetStateScript.Create(target.transform.localPosition,target.transform.localScale);
			}

			if (GameMgr.Instance.IsGuide) {
				GuideControl.Instance.Attack(mAttackerIdList, target.id);
			} else {
				SceneMgr.Instance.RequestAttackClientToServer(target.id, mAttackerIdList);
			}
			_clearSelection();
		}
	}

	public void _clearLines() {
		_AttackerLineSptList.Clear();
		_AttackerLineSpt = null;
	}

	/// <summary>
	/// Deselects every attacker view, then empties both lists together so ids and views stay
	/// aligned.
	/// </summary>
	public void _clearSelection() {
		foreach (CellRootView spt in mAttackerScriptList) {
			spt.Deselect();
		}

		mAttackerIdList.Clear ();
		mAttackerScriptList.Clear();
	}
	#endregion

	public bool IsTouchingEnity() {
		return (_draggingFinger != null);
	}

	/// <summary>
	/// Destroying the scene's manager empties GameMgr's cell object pool and resets its index.
	/// </summary>
	void OnDestroy()
	{
		//清空操作池
		GameMgr.Instance.Clear ();
	}
}
