using UnityEngine;

/// <summary>
/// 移动方向
/// </summary>
public enum MoveDir { left, up, down, right };

/// <summary>
/// 方向
/// </summary>
public enum Dir { horizontal, landscape };

/// <summary>
/// 游戏移动
/// </summary>
public class MoveAround : MonoBehaviour {
    /// <summary>
    /// 目标
    /// </summary>
    public GameObject Target;
    /// <summary>
    /// 左上
    /// </summary>
    public GameObject Left_Top;
    /// <summary>
    /// 右下
    /// </summary>
    public GameObject Right_Bottom;

    /// <summary>
    /// 左
    /// </summary>
    private float Left;
    /// <summary>
    /// 右
    /// </summary>
    private float Right;
    /// <summary>
    /// 上
    /// </summary>
    private float Top;
    /// <summary>
    /// 下
    /// </summary>
    private float Bottom;

    /// <summary>
    /// x轴
    /// </summary>
    private float x = 0f;
    /// <summary>
    /// y轴
    /// </summary>
    private float y = 0f;

    /// <summary>
    /// 移动速度
    /// </summary>
    public float moveSpeed = 1f;
    /// <summary>
    /// 横向纵向移动
    /// </summary>
    public Dir dir = Dir.landscape;
    /// <summary>
    /// 左右移动方向
    /// </summary>
    public MoveDir moveDir = MoveDir.right;

    // Use this for initialization
    void Start() {
        x = this.Target.transform.position.x;
        y = this.Target.transform.position.y;
        // Bounds are read once at start, so moving the corner objects later has no effect.
        Left = this.Left_Top.transform.position.x;
        Right = this.Right_Bottom.transform.position.x;
        Top = this.Left_Top.transform.position.y;
        Bottom = this.Right_Bottom.transform.position.y;
    }

    // Update is called once per frame
    void Update() {
        x = this.Target.transform.position.x;
        y = this.Target.transform.position.y;

        // Landscape moves along x between Left and Right; horizontal moves along y between Bottom
        // and Top.
        if (dir == Dir.landscape) {
            if (moveDir == MoveDir.right) {
                Target.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
                // x is sampled before this frame's translate, so the target overshoots a bound by
                // up to one frame's step before turning.
                if (x > Right) {
                    moveDir = MoveDir.left;
                }
            } else if (moveDir == MoveDir.left) {
                Target.transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
                if (x < Left) {
                    moveDir = MoveDir.right;
                }
            }
        } else if (dir == Dir.horizontal) {
            if (moveDir == MoveDir.down) {
                Target.transform.Translate(Vector3.down * moveSpeed * Time.deltaTime);
                if (y < Bottom) {
                    moveDir = MoveDir.up;
                }
            } else if (moveDir == MoveDir.up) {
                Target.transform.Translate(Vector3.up * moveSpeed * Time.deltaTime);
                // The same one-frame overshoot applies above Top. An up or down moveDir under
                // landscape, or left or right under horizontal, leaves the target still.
                if (y > Top) {
                    moveDir = MoveDir.down;
                }
            }
        }
    }
}
