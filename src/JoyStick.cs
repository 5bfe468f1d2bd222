/*
 * Drives an on-screen joystick knob and turns its offset from a home position into one of eight
 * move directions for the current fighter's main pet. While the knob is pressed, Update finds the
 * touch that hits the knob's own collider and moves the knob there, keeping it within m_radius of
 * home. CalDir then sorts the offset into m_dir, and the switch in Update calls the matching
 * handler, which calls the pet controller's StartMove or StopMove every frame. OnPress toggles
 * IsPress and makes the camera follow the pet or stop following it. OnPress uses petCtrl and
 * cameraCtrl directly, so Start must have cached them first.
 */
using UnityEngine;
using Development;

public class JoyStick : MonoBehaviour {
	/// <summary>
	/// Home local position of the knob, read from the transform in Start; a release and the M
	/// direction put the knob back here.
	/// </summary>
	public Vector3 m_initPosition;
	/// <summary>
	/// Largest local distance the knob may sit from home; a knob dragged farther is pulled back
	/// along the same line.
	/// </summary>
	public float m_radius;
	
	[HideInInspector]
	public EJoyDir m_dir = EJoyDir.EJoyDir_M;
	/// <summary>
	/// Dead zone: while the knob is within this distance of home, CalDir returns early and m_dir
	/// keeps its last value.
	/// </summary>
	public float m_centerRadius = 10f;

	public EJoyStickType joyStickType;
	public GameObject obj_around;
	
	private UISprite[] arounds;

	/// <summary>
	/// Diagonal tolerance: when the absolute x and y offsets differ by at most this much, CalDir
	/// picks a diagonal.
	/// </summary>
	public float EqualOff = 30f;
	public Camera uiCamera;
	
	public UISprite RootSprite;

	
	public bool IsPress;			// 是否在摇杆上
	protected bool keyPress;		// 是否有按键动作，即心理状态的摇杆，不一定真的按摇杆
	public bool virtualKeyPress;	// 虚拟键动作，做移动处理的
    
    protected MainPetControl petCtrl;
    protected CameraControl cameraCtrl;

	void OnYaoganPress()
	{
		// The child sprites are fetched again on every call, so sprites added under obj_around
		// later are included.
		arounds = obj_around.GetComponentsInChildren<UISprite>();
		foreach (UISprite sprite in arounds)
		{
			sprite.alpha = 0.5f;
		}
	}

	void OnYaoganRelease()
	{
		arounds = obj_around.GetComponentsInChildren<UISprite>();
		foreach (UISprite sprite in arounds)
		{
			sprite.alpha = 1f;
		}
	}
	// Use this for initialization
	void Start () {
		m_initPosition = transform.localPosition;

		if (uiCamera == null)
		{
			uiCamera = NGUITools.FindCameraForLayer (gameObject.layer);
		}

		m_dir = EJoyDir.EJoyDir_M;

        if (FighterManager.CurrFighter != null)
        {
            petCtrl = FighterManager.CurrFighter.MainCtl;
            cameraCtrl = FighterManager.CurrFighter.CameraCtl;
        }
	}
	// Update is called once per frame
	void Update () {
        // Set when a touch lands on this knob this frame; it also blocks the idle branch at the
        // end of Update.
        bool pressOnButtonFlag = false;
		// 处理摇杆操作
		if (IsPress)
		{
			// 计算摇杆落点 世界坐标
			Vector3 point = Vector3.zero;
			Touch[] touches = Input.touches;
			
			// Every touch is raycast from the UI camera; when several touches hit the knob, the
			// last one in the array sets point.
			foreach (Touch touch in touches)
			{
				
				Ray ray = uiCamera.ScreenPointToRay(new Vector3(touch.position.x,touch.position.y));
				RaycastHit hit;
                if (Physics.Raycast(ray, out hit, gameObject.layer))
                {
                    if (hit.collider.gameObject == gameObject)
                    {
                        point = new Vector3(touch.position.x, touch.position.y);
                        pressOnButtonFlag = true;
                    }
                }
			}
			if (!pressOnButtonFlag)
			{
				// Leaving here skips the direction switch and the idle stop below, so m_dir and
				// the pet's movement stay as they were.
				return;
			}
				
			if (uiCamera != null)
			{
			    // Convert to view space
			    point.x = Mathf.Clamp01(point.x / Screen.width);
			    point.y = Mathf.Clamp01(point.y / Screen.height);

                transform.position = uiCamera.ViewportToWorldPoint(point);


                if (uiCamera.isOrthoGraphic)
                {
                    transform.localPosition = NGUIMath.ApplyHalfPixelOffset(transform.localPosition, transform.localScale);
                }

			    // 不让摇杆出大圈
			    float m_temp = Vector3.Distance(m_initPosition, transform.localPosition);
			    // Example: with m_radius 100 and an offset of (120, 160), the distance is 200, so
			    // the knob is placed at home plus (60, 80).
			    if (m_temp > m_radius)
			    {
				    Vector3 point2 = transform.localPosition - m_initPosition;
	
				    transform.localPosition = m_initPosition + point2.normalized * m_radius;
			    }
			}
			
			// 计算方向
			CalDir();
		}
		// Runs whether or not the knob is pressed; the M case puts the knob back home, even while
		// a finger holds it inside the dead zone.
		switch(m_dir)
		{
		case EJoyDir.EJoyDir_M:					// 原点摇杆
			transform.localPosition = m_initPosition;
			break;
		case EJoyDir.EJoyDir_B:					// 下
			OnDown();
			break;
		case EJoyDir.EJoyDir_L:					// 左
			OnLeft();
			break;
		case EJoyDir.EJoyDir_R:					// 右
			OnRight();
			break;
		case EJoyDir.EJoyDir_T:					// 上
			OnUp();
			break;
		case EJoyDir.EJoyDir_TL:				// 左上
			OnTopLeft();
			break;
		case EJoyDir.EJoyDir_LB:				// 左下
			OnLeftBottom();
			break;
		case EJoyDir.EJoyDir_BR:				// 右下
			OnBottomRight();
			break;
		case EJoyDir.EJoyDir_RT:				// 右上
			OnRightTop();
			break;
		default:
			break;
				
		}



        // 摇杆不受压时 各种状态进行判断，不进行任何操作
        if (IsPress || keyPress || pressOnButtonFlag || virtualKeyPress)
            return;
        // Reached only when no press flag is set; the pet gets a StartMove call with zeroed
        // arguments while its draw-line button is held, otherwise it is stopped.
        if (petCtrl != null)
        {
            if (petCtrl.IsPressDrawLineBtn)
            {
                petCtrl.StartMove(0, 0, Vector3.zero, false, true);
            }
            else
            {
                petCtrl.StopMove();
            }
        }
        
	}
    /// <summary>
    /// NGUI calls this with true on press and false on release. A release resets the knob and stops
    /// the pet, and a press points the camera at the pet and makes it follow. Both cases set m_dir
    /// to M, so every press starts with no direction.
    /// </summary>
    void OnPress(bool IsPress)
    {
        this.IsPress = IsPress;
        // stop move
        if (IsPress == false)
        {
            cameraCtrl.IsFollowTarget = false;
            transform.localPosition = m_initPosition;
            m_dir = EJoyDir.EJoyDir_M;
            petCtrl.StopMove();
            cameraCtrl.IsUIOperate = false;
        }
        // start move
        else
        {
            if (cameraCtrl.Target != petCtrl.transform)
            {
                cameraCtrl.Target = petCtrl.transform;
            }
            cameraCtrl.IsFollowTarget = true;
            cameraCtrl.IsUIOperate = true;

           
            m_dir = EJoyDir.EJoyDir_M;
            
        }
    }
    void OnDrag(Vector2 delta)
    {
        
    }
	
	/// <summary>
    /// 计算当前摇杆指向方向
    /// </summary>
	void CalDir()
	{
		EJoyDir m_dir1 = EJoyDir.EJoyDir_M;
		if (Vector3.Distance(m_initPosition,transform.localPosition) <= m_centerRadius)
		{
			return;
		}
		
		// Offsets are home minus knob, so x > 0 means the knob is left of home and y > 0 means it
		// is below.
		float x = m_initPosition.x - transform.localPosition.x;
		float y = m_initPosition.y - transform.localPosition.y;
		
		// Example: a knob offset of (+50, +45) gives x = -50 and y = -45; the difference 5 is
		// within an EqualOff of 30, and since y is negative the last branch yields RT.
		if (Mathf.Abs(Mathf.Abs(x) - Mathf.Abs(y)) <= EqualOff)		// 纬度差距较小
		{
			if (x > 0 && y < 0)						// 左上
				m_dir1 = EJoyDir.EJoyDir_TL;
			else if (x > 0 && y > 0)				// 左下
				m_dir1 = EJoyDir.EJoyDir_LB;
			else if (x < 0 && y > 0)				// 右下
				m_dir1 = EJoyDir.EJoyDir_BR;
			else									// 右上
				m_dir1 = EJoyDir.EJoyDir_RT;
		}
		else if (Mathf.Abs(x) > Mathf.Abs(y))		// 纬度差距较大
		{
			// Example: a knob offset of (-60, +10) gives x = 60 and y = -10; the difference 50
			// exceeds 30 and |x| is larger, so the direction is L.
			if (x > 0)								// 左
				m_dir1 = EJoyDir.EJoyDir_L;
			else if (x < 0)							// 右
				m_dir1 = EJoyDir.EJoyDir_R;
		}
		else
		{
			if (y > 0)								// 下
				m_dir1 = EJoyDir.EJoyDir_B;
			else if (y < 0)
				m_dir1 = EJoyDir.EJoyDir_T;			// 上
		}
		m_dir = m_dir1;
	}
	
	void OnUp()
	{
        // The four straight handlers pass 6f, an angle of 0, 90, 180 or -90 and the matching unit
        // vector; up and down set draw-line state 0, left and right set 1.
        petCtrl.StartMove(6f, 0, Vector3.forward, false, false);
        petCtrl.SetDrawLineState(0);
	}

    void OnLeft()
    {
        petCtrl.StartMove(6f, -90, Vector3.left, false, false);
        petCtrl.SetDrawLineState(1);
    }

    void OnRight()
    {
        petCtrl.StartMove(6f, 90, Vector3.right, false, false);
        petCtrl.SetDrawLineState(1);
    }
	
	void OnDown()
	{
        petCtrl.StartMove(6f, 180, Vector3.back, false, false);
        petCtrl.SetDrawLineState(0);
	}

	void OnTopLeft()
	{
        // The diagonal handlers move the pet only when it is not drawing; while it is drawing, a
        // diagonal input stops it.
        if (!petCtrl.IsDrawing())
        {
            petCtrl.StartMove(6f, -45, new Vector3(-1, 0, 1), false, false);
        }
        else
        {
            petCtrl.StopMove();
        }
	}

	void OnLeftBottom()
	{
        if (!petCtrl.IsDrawing())
        {
            petCtrl.StartMove(6f, -135, new Vector3(-1, 0, -1), false, false);
        }
        else
        {
            petCtrl.StopMove();
        }
	}
	
	void OnBottomRight()
	{
        if (!petCtrl.IsDrawing())
        {
            petCtrl.StartMove(6f, 135, new Vector3(1, 0, -1), false, false);
        }
        else
        {
            petCtrl.StopMove();
        }
	}
	
	void OnRightTop()
	{
        if (!petCtrl.IsDrawing())
        {
            petCtrl.StartMove(6f, 45, new Vector3(1, 0, 1), false, false);
        }
        else
        {
            petCtrl.StopMove();
        }
        
    }
}
