/*
 * Scrolls the main camera by finger drags in the "main" scene and keeps it gliding with decaying
 * inertia after release. Each frame, Update measures the finger's movement since the last frame
 * and moves the camera against it, clamps the position to the min/max bounds, and places the cloud
 * object at the same x and y. OnEnable subscribes to LeanTouch finger events and to
 * GameSettingChanged, which reloads the drag speed and inertia from ClientConfig. OnDisable undoes
 * these subscriptions and drops any drag in progress. Every camera move emits Arrow_Move true, and
 * the end of the inertia emits Arrow_Move false.
 */
using UnityEngine;
using Lean;

//最简单的滚动场景
public class CameraMove : MonoBehaviour
{
	private static CameraMove _instance = null;
	/// <summary>
	/// Looked up lazily on the GameObject named "Main Camera" and reset to null in OnDestroy, so a
	/// reloaded scene finds the new component.
	/// </summary>
	public static CameraMove Instance{
		get{
			if(null == _instance)
			{
				GameObject cameraGo = GameObject.Find("Main Camera");
			   	_instance = cameraGo.GetComponent<CameraMove>();
			}
			
			return _instance;
		}
	}
	public float minX;
	public float smooth = 0.1f;
	public float maxX=102;
	public float minY = 3;
	public float maxY=38f;
	
	//========================================
	#region 滑动 拖动 变量定义
	private Vector2 _touchDownPos;
	private bool _IsMove = false;
	
	
	private Vector3 _moveDistVector3;
	private Vector2 _moveDistVector2;
	
	//的加速度移动
	private bool mIsDecelerateMove = false; //是否进入减加速状态
	/// <summary>
	/// Multiplied into the last frame's drag vector on each frame of inertia, and overwritten by
	/// ClientConfig.ScreenInertia whenever settings reload.
	/// </summary>
	public float MOVE_RATE = 0.96f; //拖动后惯性比例（移动速度衰减率,最多滑动8*96分之一，0.9）0.99f;
	/// <summary>
	/// Inertia stops once both components of the move vector are at or below this value.
	/// </summary>
	public float MOVE_DIST = 1;// 停止移动距离
	public GameObject cloud;

	float angle;
	#endregion
	//======================================================
	
	protected virtual void OnEnable()
	{
		EventDispatcher.Instance.On("GameSettingChanged", _reloadSetting);		
		LeanTouch.OnFingerDown += OnFingerDown;
		LeanTouch.OnFingerUp += OnFingerUp;
		
		// Applied at once so the configured speed and inertia hold before any setting change event
		// arrives.
		_reloadSetting();
	}
	
	protected virtual void OnDisable()
	{
		EventDispatcher.Instance.Off("GameSettingChanged", _reloadSetting);
		
		LeanTouch.OnFingerDown -= OnFingerDown;
		LeanTouch.OnFingerUp -= OnFingerUp;
		
		_IsMove = false;
		draggingFinger = null;
	}
	
	
	private void _reloadSetting(params object[] args)
	{
		this.smooth = ClientConfig.ScreenDragSpeed;
		this.MOVE_RATE = ClientConfig.ScreenInertia;
	}

	Lean.LeanFinger draggingFinger;
	public void OnFingerDown(Lean.LeanFinger finger)
	{
		// A drag starts only when no entity is being touched and the finger is not over GUI. The
		// finger is kept so later frames can read its position.
		if(LevelManager.Instance.IsTouchingEnity())return;		if(finger==null)return;
		if(finger.IsOverGui==false){
			_IsMove=true;
			_touchDownPos = finger.ScreenPosition;
			draggingFinger=finger;
		}
	}
	public void OnFingerUp(Lean.LeanFinger finger)
	{
		    // Any finger release ends the drag and starts the inertia phase, which reuses the last
		    // frame's move vector.
		    _IsMove=false;
			mIsDecelerateMove = true;
	}
	
	private void moveCamera(){
		if (Application.loadedLevelName != "main") {
			return;
		}
		// The camera moves opposite the finger's delta, scaled by frame time and smooth, so the
		// scene appears to follow the finger.
		Camera.main.transform.Translate (Vector3.left * Time.deltaTime * smooth * _moveDistVector3.x);
        Camera.main.transform.Translate (Vector3.down * Time.deltaTime * smooth * _moveDistVector3.y);
        float _newX = Camera.main.transform.position.x;
        float _newY = Camera.main.transform.position.y;
		// Clamping after the translation keeps the camera inside the bounds even when a large
		// delta overshoots them.
		if (_newX > maxX)
			_newX = maxX;
		else if (_newX < minX)
			_newX = minX;
		
		if (_newY > maxY)
			_newY = maxY;
		else if (_newY < minY)
			_newY = minY;
		
		Camera.main.transform.position = new Vector3(_newX, _newY, Camera.main.transform.position.z);
		cloud.transform.position = new Vector3(_newX, _newY, cloud.transform.position.z);
		EventDispatcher.Instance.Emit ("Arrow_Move", true);
	}

	void Update ()
	{
		this.ProcessTouch();//mouse event
	}
	
	// ================================================================= Touch
	private void ProcessTouch(){
		if(_IsMove && draggingFinger !=null)//drag
		{
			// The delta is taken from the previous frame's position, which is then replaced, so
			// each frame moves only by the new finger movement.
			_moveDistVector2=draggingFinger.ScreenPosition-_touchDownPos;
			_moveDistVector3 = new Vector3(_moveDistVector2.x,_moveDistVector2.y,0);
			moveCamera();
			_touchDownPos=draggingFinger.ScreenPosition;
		}
		else if(mIsDecelerateMove)//decelerate move
		{ 
			// Example: with 0.96 and an x of 50, the next frame uses 48, and the motion stops
			// after about 96 frames when it reaches 1.
			_moveDistVector3 *= MOVE_RATE;
			moveCamera();
			if(Mathf.Abs(_moveDistVector3.x) <= MOVE_DIST && Mathf.Abs(_moveDistVector3.y) <= MOVE_DIST)
			{
				mIsDecelerateMove=false;
				EventDispatcher.Instance.Emit ("Arrow_Move", false);
			}
		}
	}
	public void CameraFocusOn(Vector3 focus)
	{
		// Snaps to the focus at z -10. moveCamera then applies the current move vector once and
		// clamps the result to the bounds.
		Camera.main.transform.position=new Vector3(focus.x, focus.y,-10.0f);
		moveCamera();
	}
       
	void OnDestroy()
	{
		_instance = null;
	}

	bool IsclickMask(LeanFinger finger){
		// Returns false only when the 2D ray at the finger's world point hits a collider on layer
		// 9.
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(finger.ScreenPosition), Vector2.zero, 1000);

		if(hit.collider.gameObject.layer == 9){
			return false;
		}
		return true;
	}

}
