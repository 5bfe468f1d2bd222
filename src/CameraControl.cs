/*
 * Drives a top-down camera in one of three modes, re-evaluated every frame in Update. The global
 * view eases toward a fixed position and pitch taken from the current fighter's level template.
 * Follow mode trails Target at the current height and pitch. Free mode lets Move tween the
 * position and Zoom change the height. GlobalView switches between modes, and Move and Zoom do
 * nothing while IsUIOperate is true; otherwise they turn follow mode off. Start and Update both
 * bail out while there is no current fighter or level template.
 */
using UnityEngine;
using DevelopEngine;

public class CameraControl : MonoBehaviour
{
    /// <summary>
    /// 默认主角跟随
    /// </summary>
    public Transform Target;

    /// <summary>
    /// 是否跟随主角
    /// </summary>
    public bool IsFollowTarget = false;

    /// <summary>
    /// 是否全局视野
    /// </summary>
    public bool IsGlobal = false;

    /// <summary>
    /// UI摄像机是否被操作
    /// </summary>
    public bool IsUIOperate = true;

    /// <summary>
    /// 视野移动速度
    /// </summary>
    public float MoveSpeed = 20;

    /// <summary>
    /// 缩放速度
    /// </summary>
    public float ZoomSpeed = 6;

    /// <summary>
    /// 当前视野高度
    /// </summary>
    public float height = 80.0f;

    /// <summary>
    /// Lerp factor for position in Update, scaled by frame time: at 2 and 60 fps each frame covers
    /// about 3.3% of the remaining distance.
    /// </summary>
    public float heightDamping = 2.0f;

    public float moveDamping = 2.0f;

    /// <summary>
    /// Lerp factor for the pitch (x rotation) in Update, scaled by frame time like heightDamping.
    /// </summary>
    public float rotationDamping = 6.0f;

    /// <summary>
    /// Downward pitch in degrees. Follow mode also uses it to set how far behind the target the
    /// camera sits.
    /// </summary>
    public float Angle = 30.0f;

    /// <summary>
    /// Global-view destination, filled in Start from the level template's CameraSecondPos.
    /// </summary>
    private Vector3 TargetPos;

    private Vector3 TargetRot;

    // Use this for initialization
    void Start()
    {
        // On an early return the inspector values of Angle and height stay in use, and TargetPos
        // and TargetRot stay zero.
        if (FighterManager.CurrFighter == null)
            return;
        var temp = FighterManager.CurrFighter.LevelTemp;
        if (temp == null)
            return;
        TargetPos = GameGlobal.StringToVector3(temp.CameraSecondPos);
        TargetRot = GameGlobal.StringToVector3(temp.CameraSecondRotation);
        Angle = temp.CameraFirstAngle;
        height = temp.CameraFirstHeight;
    }

    /// <summary>
    /// 视野移动
    /// </summary>
    /// <param name="delta"></param>
    public void Move(Vector2 delta)
    {
        // GlobalView(true) sets this flag, so drags are ignored in global view.
        if (IsUIOperate == true)
            return;

        IsFollowTarget = false;

        Vector3 tempvec = new Vector3(delta.x, 0, delta.y);
        // The position moves opposite to delta. Example: delta (10,0), frame time 0.02 and
        // MoveSpeed 20 shift x by -4.
        Vector3 tempPos = transform.position - tempvec * Time.deltaTime * MoveSpeed;

        // These bounds come from GameConfig, while follow mode clamps against the level template's
        // bounds instead.
        tempPos.x = tempPos.x < MonoSingleton<GameConfig>.Instance.CameraLeft ? MonoSingleton<GameConfig>.Instance.CameraLeft : tempPos.x;
        tempPos.x = tempPos.x > MonoSingleton<GameConfig>.Instance.CameraRight ? MonoSingleton<GameConfig>.Instance.CameraRight : tempPos.x;
        tempPos.z = tempPos.z < MonoSingleton<GameConfig>.Instance.CameraBottom ? MonoSingleton<GameConfig>.Instance.CameraBottom : tempPos.z;
        tempPos.z = tempPos.z > MonoSingleton<GameConfig>.Instance.CameraTop ? MonoSingleton<GameConfig>.Instance.CameraTop : tempPos.z;

        float distance = Vector3.Distance(transform.position, tempPos);

        // The tween duration is distance / MoveSpeed, so the 4-unit shift above eases out over 0.2
        // s.
        TweenPosition.Begin(this.gameObject, distance / MoveSpeed, tempPos).method = UITweener.Method.EaseOut;
    }

    /// <summary>
    /// 视野缩放
    /// </summary>
    /// <param name="delta"></param>
    public void Zoom(float delta)
    {
        if (IsUIOperate == true)
            return;

        IsFollowTarget = false;

        // A positive delta lowers the height (zooms in). The result is clamped to GameConfig's
        // range and only applied by Update's non-global branches.
        height += -delta * Time.deltaTime * ZoomSpeed;

        if (height < MonoSingleton<GameConfig>.Instance.CameraMinH)
        {
            height = MonoSingleton<GameConfig>.Instance.CameraMinH;
        }
        if (height > MonoSingleton<GameConfig>.Instance.CameraMaxH)
        {
            height = MonoSingleton<GameConfig>.Instance.CameraMaxH;
        }
    }

    /// <summary>
    /// 视野切换
    /// </summary>
    /// <param name="isGlobal"></param>
    public void GlobalView(bool isGlobal)
    {
        // Leaving global view re-enables input and puts the camera back into follow mode.
        IsGlobal = isGlobal;
        if (isGlobal == true)
        {
            IsUIOperate = true;
        }
        else
        {
            IsUIOperate = false;
            IsFollowTarget = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (FighterManager.CurrFighter == null)
            return;

        var tempValue = FighterManager.CurrFighter.LevelTemp;
        if (tempValue == null)
        {
            return;
        }

        if (IsGlobal)
        {
            Vector3 vec2 = Vector3.zero;
            // Only the x angle is kept, so y and z rotation are forced to 0 every frame, and only
            // TargetRot.x is used.
            vec2.x = Mathf.LerpAngle(transform.eulerAngles.x, TargetRot.x, rotationDamping * Time.deltaTime);
            transform.eulerAngles = vec2;
            transform.position = Vector3.Lerp(transform.position, TargetPos, heightDamping * Time.deltaTime);
        }
        else
        {
            if (IsFollowTarget)
            {
                if (Target == null)
                    return;

                float px = transform.position.x;
                float pz = transform.position.z;
                float py = transform.position.y;

                px = Target.position.x;
                px = px < tempValue.CameraLeft ? tempValue.CameraLeft : px;
                px = px > tempValue.CameraRight ? tempValue.CameraRight : px;

                pz = Target.position.z;
				// Steps back by height / tan(Angle) so that a downward pitch of Angle points at
				// the target. Example: height 80 and Angle 30 give about 138.6 units. The z clamp
				// below is applied after this offset.
				pz -= height / Mathf.Tan (Mathf.Deg2Rad * Angle);
                py = height;
                pz = pz < tempValue.CameraBottom ? tempValue.CameraBottom : pz;
                pz = pz > tempValue.CameraTop ? tempValue.CameraTop : pz;

                Vector3 vec = Vector3.zero;
                vec.x = Mathf.LerpAngle(transform.eulerAngles.x, Angle, rotationDamping * Time.deltaTime);
                transform.eulerAngles = vec;

                transform.position = Vector3.Lerp(transform.position, new Vector3(px, py, pz), heightDamping * Time.deltaTime);
            }
            else
            {
                float px = transform.position.x;
                // Free mode only eases the height and pitch; x and z are left where Move's tween
                // puts them.
                float py = height;
                float pz = transform.position.z;

                Vector3 vec = Vector3.zero;
                vec.x = Mathf.LerpAngle(transform.eulerAngles.x, Angle, rotationDamping * Time.deltaTime);
                transform.eulerAngles = vec;

                transform.position = Vector3.Lerp(transform.position, new Vector3(px, py, pz), heightDamping * Time.deltaTime);
            }
        }
    }
}
