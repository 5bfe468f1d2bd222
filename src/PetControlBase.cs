/*
 * Base movement and line-drawing state for a pet's control component. It holds the pet's current
 * HP, MP, MP speed and power, which the creation classes read and clamp. It also keeps a stack of
 * RenderLines borrowed from the current fighter's LineManager pool, which RemoveLine and ClearLine
 * return to the pool. Each frame in the walk state the pet turns toward m_dir and calls Move,
 * which subclasses supply, while the MP recovery hook runs every frame in any state.
 */
using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;

public class PetControlBase : IMove {

	protected PLAYERSTATE m_state;
	protected ECAMP m_camp = ECAMP.ECAMP_GREEN;

	protected RenderLine m_currLine;
	//当前处于的线段集合
	protected List<RenderLine> m_currLines = new List<RenderLine>();

	protected int m_currState;//当前位置状态 0：在X轴方向移动 1：在Y轴方向上移动
	protected int m_newState;//当前画线方向 0：在X轴方向移动 1：在Y轴方向上移动

	protected AnimationMove m_animation;

	protected float m_rotationSpeed = 10f;

	protected Vector3 m_dir = Vector3.zero;
	protected bool m_isDead = false;

	protected float m_currSpeed;
	protected float m_currHp;
	protected float m_currMp;
	protected float m_currPower;
	protected float m_currMpspeed;


	/// <summary>
	/// Floors MP speed at 0; for example, 2 plus -5 gives 0.
	/// </summary>
	public void AddMpSpeed(float add){
		m_currMpspeed += add;
		if(m_currMpspeed < 0){
			m_currMpspeed = 0;
		}
	}


	public override float CurrSpeed{
		get{return m_currSpeed;}
	}

	public override Vector3 CurrPos{
		get{return transform.position;}
	}

	public override Vector3 Dir{
		get{return m_dir;}
	}

	public float CurrHp{
		get{return m_currHp;}
		set{m_currHp = value;}
	}

	public float CurrMp{
		get{return m_currMp;}
		set{m_currMp = value;}
	}

	public float CurrMpSpeed{
		get{return m_currMpspeed;}
		set{m_currMpspeed = value;}
	}

	public float CurrPower{
		get{return m_currPower;}
		set{m_currPower = value;}
	}

	public ECAMP Camp{
		get{return m_camp;}
	}


	/// <summary>
	/// 创建线段
	/// </summary>
	/// <param name="start">创建线段的起始位置</param>
	/// <param name="end">线段的终止位置</param>
	public virtual void NewLine(Vector3 start, Vector3 end) {
		RenderLine line = null;
		// If the pool returns no line, nothing is added, but m_currState still takes m_newState.
		line = FighterManager.CurrFighter.LineManager.PopLine(m_camp);
		if (line != null) {
			line.SetStartPos(start);
			line.SetEndPos(end);
			m_currLine = line;
			m_currLines.Add(line);
		}
		m_currState = m_newState;
	}


	/// <summary>
	/// 将线段移除
	/// </summary>
	public virtual void RemoveLine() {
		// Needs at least one line, and m_currLine is expected to be the last one added before it
		// goes back to the pool. The new last line then sets m_currState: 0 when its start and end
		// share an x, otherwise 1.
		m_currLines.RemoveAt(m_currLines.Count - 1);
		FighterManager.CurrFighter.LineManager.PushLine(m_currLine);
		if (m_currLines.Count > 0) {
			m_currLine = m_currLines[m_currLines.Count - 1];

			if (Line.IsFloatEqual(m_currLine.StartPos.x, m_currLine.EndPos.x)) {
				m_currState = 0;
			} else {
				m_currState = 1;
			}
		} else {
			m_currLine = null;
		}
	}

	/// <summary>
	/// 清除线段
	/// </summary>
	public virtual void ClearLine() {
		m_currLine = null;
		m_currState = 0;

		// Every borrowed line goes back to the pool before the list is emptied.
		for (int i = 0; i < m_currLines.Count; ++i) {
			FighterManager.CurrFighter.LineManager.PushLine(m_currLines[i]);
		}
		//清除集合中的所有元素
		m_currLines.Clear();
	}


	/// <summary>
	/// 初始化
	/// </summary>
	public virtual void Init() {
		m_animation = GetComponentInChildren<AnimationMove>();
	}



	public virtual void OnDead() {

	}
	public virtual void OnReborn() {

	}
	// Use this for initialization
	void Start() {
		Init();
	}

	public virtual void StartMove(float speed, float angle, Vector3 dir, bool reverse = false, bool erasure = false) {
		m_state = PLAYERSTATE.PLAYERSTATE_WALK;
		// m_animation is set in Init, so StartMove must come after Start. A zero dir stays zero
		// after normalizing.
		m_animation.PlayMove(m_currSpeed);
		if (reverse) {
			dir *= -1f;
		}
		m_dir = dir.normalized;
	}

	protected void RotateTowards(Vector3 dir) {
		dir.y = transform.position.y;
		// Slerp covers rotationSpeed × deltaTime of the remaining turn each frame, for example 10
		// × 0.02 = 0.2 of the way. The next line then drops pitch and roll so that only yaw
		// remains.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), m_rotationSpeed * Time.deltaTime);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
	}

	public virtual void StopMove() {
		m_state = PLAYERSTATE.PLAYERSTATE_IDLE;
		if (m_animation != null) {
			m_animation.StopMove();
		}
	}

	public virtual void Move() {

	}

	public override void SendStartMove ()
	{
		throw new System.NotImplementedException ();
	}

	public override void SendStopMove ()
	{
		throw new System.NotImplementedException ();
	}

	protected virtual void MpAutoRecovery(){

	}

	// Update is called once per frame
	void Update() {
		if (m_state == PLAYERSTATE.PLAYERSTATE_WALK) {
			RotateTowards(m_dir);
			Move();
		}
		MpAutoRecovery ();
	}

	
	
}
