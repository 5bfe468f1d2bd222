using UnityEngine;
using DevelopEngine;
using MsgDefine;
using Development.Network;
using System.Collections.Generic;

/// <summary>
/// Controller of the local player's pet: the joystick moves it and the draw button lays its line.
/// The fighter's CurrShape is the territory. With the draw button held, leaving the territory
/// starts a line on its border; the line follows the pet in axis-parallel segments (a new segment
/// at each turn) and costs MP by length (the level's MpConsumeParam per unit), counted from
/// StartDrawMp. Going back along the line (the draw button held with the stick idle, or a move
/// against the current segment) erases it and refunds that MP. Coming back onto the territory
/// closes the line: offline the fighter's UpdateShape gets it, online MsgCalNewShape goes to the
/// server. Online every new, removed and cleared segment is also copied to the other client.
/// </summary>
public class MainPetControl : PetControlBase
{
	public delegate void OperateCallBack();

	public OperateCallBack MoveCallBack;
	public OperateCallBack DrawLineCallBack;
	public OperateCallBack MpLossCallBack;
	public OperateCallBack BeginBackLineCallBack;
	public OperateCallBack EndBackLineCallBack;

	public CreateMyPet PetInfo { get; private set; }
	public float StartDrawMp { get; set; }
	public bool IsPressDrawLineBtn { get; private set; }

	protected bool m_isDrawing;		// a line is open (started on the border, not closed yet)
	protected bool m_isBacking;		// going back along the open line
	protected bool m_isMpLoss;		// out of MP for the next step; reported once
	protected AudioSource m_drawSound;

	public void SetPet(CreateMyPet pet)
	{
		PetInfo = pet;
		m_camp = ECAMP.ECAMP_BLUE;
		m_currHp = pet.PetAttr.hp;
		m_currMp = pet.PetAttr.mp;
		m_currMpspeed = pet.PetAttr.mpSpeed;
		m_currPower = pet.PetAttr.CurrPower;
		m_currSpeed = pet.PetAttr.moveSpeed;
	}

	/// <summary>
	/// The pet is found by overlap tests (skills, runes, NPC attacks) through a trigger collider on
	/// its model; one is added if the model has none.
	/// </summary>
	public void CreateCollierCheckPoints()
	{
		Collider box = GetComponent<Collider>();
		if (box == null)
		{
			box = gameObject.AddComponent<BoxCollider>();
		}
		box.isTrigger = true;
	}

	public bool IsDrawing()
	{
		return m_isDrawing;
	}

	/// <summary>
	/// 0 for a move along z (up/down), 1 for a move along x (left/right).
	/// </summary>
	public void SetDrawLineState(int state)
	{
		m_newState = state;
	}

	/// <summary>
	/// The draw button: held, the pet draws when it leaves the territory.
	/// </summary>
	public void ChangeDrawingState(bool isDrawing)
	{
		IsPressDrawLineBtn = isDrawing;
	}

	public float GetCurrLineLenth()
	{
		float length = 0f;
		for (int i = 0; i < m_currLines.Count; i++)
		{
			length += m_currLines[i].GetLength();
		}
		return length;
	}

	public void PlayHitSound()
	{
		PlayPetSound(PetInfo != null && PetInfo.PetTemplate != null ? PetInfo.PetTemplate.PetHitSound : null, false);
	}

	public void PlayCircleAreaSound()
	{
		PlayPetSound(PetInfo != null && PetInfo.PetTemplate != null ? PetInfo.PetTemplate.CircleAreaSound : null, false);
	}

	protected AudioSource PlayPetSound(string soundName, bool loop)
	{
		if (string.IsNullOrEmpty(soundName) || soundName == "none")
		{
			return null;
		}
		return MonoSingleton<SoundManager>.Instance.playSound(gameObject, soundName, loop, 100);
	}

	protected static bool IsOnline
	{
		get { return FighterManager.CurrFighter is GameFighter; }
	}

	protected float MpConsumeParam
	{
		get
		{
			LevelTemplate level = FighterManager.CurrFighter != null ? FighterManager.CurrFighter.LevelTemp : null;
			return level != null ? level.MpConsumeParam : 1f;
		}
	}

	#region move

	public override void StartMove(float speed, float angle, Vector3 dir, bool reverse = false, bool erasure = false)
	{
		if (PetInfo == null || PetInfo.ExtendAttr.CannotMove)
		{
			StopMove();
			return;
		}

		// The draw button held with the stick idle: go back along the line.
		if (erasure)
		{
			if (m_isDrawing && m_currLines.Count > 0)
			{
				BeginBack();
			}
			else
			{
				StopMove();
			}
			return;
		}

		if (reverse || PetInfo.ExtendAttr.ForwardInvert)
		{
			dir *= -1f;
		}
		dir.y = 0f;
		dir = dir.normalized;
		if (dir == Vector3.zero)
		{
			StopMove();
			return;
		}

		if (m_isDrawing)
		{
			// A line is made of axis-parallel segments only.
			if (!Line.IsFloatEqual(dir.x, 0f) && !Line.IsFloatEqual(dir.z, 0f))
			{
				StopMove();
				return;
			}
			// Moving against the current segment goes back along it.
			if (m_currLine != null && m_currLine.GetMagnitude() > 0f)
			{
				Vector3 lineDir = m_currLine.EndPos - m_currLine.StartPos;
				lineDir.y = 0f;
				if (Vector3.Dot(lineDir.normalized, dir) < -0.99f)
				{
					BeginBack();
					return;
				}
			}
		}
		EndBack();

		m_dir = dir;
		m_currSpeed = m_isDrawing ? PetInfo.PetAttr.drawSpeed : PetInfo.PetAttr.moveSpeed;
		if (m_currSpeed <= 0f)
		{
			m_currSpeed = speed;
		}
		if (m_state != PLAYERSTATE.PLAYERSTATE_WALK && m_animation != null)
		{
			m_animation.PlayMove(m_currSpeed);
		}
		m_state = PLAYERSTATE.PLAYERSTATE_WALK;
	}

	public override void StopMove()
	{
		EndBack();
		base.StopMove();
	}

	public override void Move()
	{
		if (m_isBacking)
		{
			MoveBack();
		}
		else
		{
			MoveForward();
		}
		if (MoveCallBack != null)
		{
			MoveCallBack();
		}
	}

	protected void MoveForward()
	{
		float step = m_currSpeed * Time.deltaTime;
		if (step <= 0f)
		{
			return;
		}
		Vector3 pos = transform.position;
		Vector3 next = pos + m_dir * step;
		Shape shape = FighterManager.CurrFighter != null ? FighterManager.CurrFighter.CurrShape : null;

		if (!m_isDrawing)
		{
			if (shape != null && IsPressDrawLineBtn && !PetInfo.ExtendAttr.CannotDraw && m_currMp > 0f
				&& IsAxisMove(m_dir) && IsOnTerritory(shape, pos) && !IsOnTerritory(shape, next))
			{
				BeginDraw(shape, pos, next);
			}
			transform.position = next;
			return;
		}

		// Drawing: a turn starts a new segment at the corner.
		int state = Mathf.Abs(m_dir.z) > Mathf.Abs(m_dir.x) ? 0 : 1;
		m_newState = state;
		if (m_currLine == null)
		{
			NewLine(pos, pos);
		}
		else if (state != m_currState)
		{
			if (m_currLine.GetMagnitude() > 0f)
			{
				NewLine(m_currLine.EndPos, m_currLine.EndPos);
			}
			else
			{
				m_currState = state;
			}
		}

		// MP pays for the length drawn; with too little the step is cut short.
		float param = MpConsumeParam;
		if (param > 0f && m_currMp < step * param)
		{
			step = m_currMp / param;
			if (step <= Line.FLOAT_OFFSET)
			{
				OnMpLoss();
				return;
			}
			next = pos + m_dir * step;
		}

		bool closed = false;
		if (shape != null && IsOnTerritory(shape, next))
		{
			Vector3 cross;
			if (shape.IsLineCross(new Line(pos, next), out cross, true) == null)
			{
				cross = shape.GetNearLine(next);
			}
			next = new Vector3(cross.x, pos.y, cross.z);
			closed = true;
		}

		transform.position = next;
		m_currLine.ModifyLine(next);
		UpdateDrawMp();
		if (DrawLineCallBack != null)
		{
			DrawLineCallBack();
		}
		if (closed)
		{
			CloseLine();
		}
	}

	protected void MoveBack()
	{
		if (m_currLine == null || m_currLines.Count == 0)
		{
			FinishBack();
			return;
		}
		float step = (PetInfo.PetAttr.drawSpeed > 0f ? PetInfo.PetAttr.drawSpeed : m_currSpeed) * Time.deltaTime;
		Vector3 start = m_currLine.StartPos;
		Vector3 end = m_currLine.EndPos;
		float length = m_currLine.GetLength();
		Vector3 pos;
		if (step >= length)
		{
			pos = start;
			RemoveLine();
		}
		else
		{
			Vector3 back = start - end;
			back.y = 0f;
			pos = end + back.normalized * step;
			m_currLine.SetEndPos(pos);
			m_dir = back.normalized;
		}
		transform.position = new Vector3(pos.x, transform.position.y, pos.z);
		if (m_currLine != null && m_currLine.GetMagnitude() > 0f)
		{
			Vector3 back = m_currLine.StartPos - m_currLine.EndPos;
			back.y = 0f;
			m_dir = back.normalized;
		}
		UpdateDrawMp();
		m_isMpLoss = false;
		if (m_currLines.Count == 0)
		{
			FinishBack();
		}
	}

	#endregion

	#region line

	protected bool IsAxisMove(Vector3 dir)
	{
		return Line.IsFloatEqual(dir.x, 0f) || Line.IsFloatEqual(dir.z, 0f);
	}

	protected bool IsOnTerritory(Shape shape, Vector3 pt)
	{
		Vector3 cross;
		return shape.IsInShape(pt) || shape.IsOnBorders(pt, out cross);
	}

	protected void BeginDraw(Shape shape, Vector3 pos, Vector3 next)
	{
		Vector3 cross;
		if (shape.IsLineCross(new Line(pos, next), out cross, true) == null)
		{
			cross = shape.GetNearLine(pos);
		}
		m_isDrawing = true;
		m_isMpLoss = false;
		StartDrawMp = m_currMp;
		m_currSpeed = PetInfo.PetAttr.drawSpeed > 0f ? PetInfo.PetAttr.drawSpeed : m_currSpeed;
		m_newState = Mathf.Abs(m_dir.z) > Mathf.Abs(m_dir.x) ? 0 : 1;
		NewLine(cross, next);
		m_drawSound = PlayPetSound(PetInfo.PetTemplate != null ? PetInfo.PetTemplate.DrawingSound : null, true);
	}

	/// <summary>
	/// MP while drawing is what it was at the start less the line's cost, so drawing and going back
	/// meet at the same value.
	/// </summary>
	protected void UpdateDrawMp()
	{
		float target = StartDrawMp - GetCurrLineLenth() * MpConsumeParam;
		if (target < 0f)
		{
			target = 0f;
		}
		if (!Mathf.Approximately(target, m_currMp))
		{
			PetInfo.AddMp(target - m_currMp, true);
		}
	}

	protected void OnMpLoss()
	{
		base.StopMove();
		if (m_isMpLoss)
		{
			return;
		}
		m_isMpLoss = true;
		PlayPetSound(PetInfo.PetTemplate != null ? PetInfo.PetTemplate.DrawingNoMagic : null, false);
		if (MpLossCallBack != null)
		{
			MpLossCallBack();
		}
		else
		{
			UINotice notice = MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice");
			if (notice != null)
			{
				notice.ShowNoticeInGame(MonoSingleton<GameConfig>.Instance.InGameGuideTextNoMana);
			}
		}
	}

	protected void BeginBack()
	{
		if (!m_isBacking)
		{
			m_isBacking = true;
			if (BeginBackLineCallBack != null)
			{
				BeginBackLineCallBack();
			}
		}
		if (m_state != PLAYERSTATE.PLAYERSTATE_WALK && m_animation != null)
		{
			m_animation.PlayMove(m_currSpeed);
		}
		if (m_currLine != null && m_currLine.GetMagnitude() > 0f)
		{
			Vector3 back = m_currLine.StartPos - m_currLine.EndPos;
			back.y = 0f;
			m_dir = back.normalized;
		}
		m_state = PLAYERSTATE.PLAYERSTATE_WALK;
	}

	protected void EndBack()
	{
		if (m_isBacking)
		{
			m_isBacking = false;
			if (EndBackLineCallBack != null)
			{
				EndBackLineCallBack();
			}
		}
	}

	/// <summary>
	/// The whole line is taken back: the pet stands where it left the territory, with its MP back.
	/// </summary>
	protected void FinishBack()
	{
		EndDraw();
		StopMove();
	}

	protected void EndDraw()
	{
		m_isDrawing = false;
		m_isMpLoss = false;
		StartDrawMp = 0f;
		if (m_drawSound != null)
		{
			m_drawSound.Stop();
			m_drawSound = null;
		}
		if (PetInfo != null)
		{
			m_currSpeed = PetInfo.PetAttr.moveSpeed;
		}
	}

	/// <summary>
	/// The line is back on the territory: segments of no length are dropped, then the fighter
	/// (offline) or the server (online) gets the rest, and the line is cleared.
	/// </summary>
	protected void CloseLine()
	{
		List<RenderLine> lines = new List<RenderLine>();
		foreach (RenderLine line in m_currLines)
		{
			if (line.GetMagnitude() > Line.FLOAT_OFFSET * Line.FLOAT_OFFSET)
			{
				lines.Add(line);
			}
		}
		if (lines.Count > 0)
		{
			if (IsOnline)
			{
				MsgCalNewShape msg = new MsgCalNewShape();
				foreach (RenderLine line in lines)
				{
					MsgLine msgLine = new MsgLine();
					msgLine.StartPos = GameGlobal.Vector3ToMsgVector2(line.StartPos);
					msgLine.EndPos = GameGlobal.Vector3ToMsgVector2(line.EndPos);
					msg.Lines.Add(msgLine);
				}
				MonoSingleton<MsgLoop>.Instance.Send(msg);
			}
			else
			{
				FighterManager.CurrFighter.UpdateShape(lines, ECAMP.ECAMP_BLUE);
			}
		}
		ClearLine();
	}

	public override void NewLine(Vector3 start, Vector3 end)
	{
		base.NewLine(start, end);
		if (IsOnline)
		{
			MsgSynNewLine msg = new MsgSynNewLine();
			msg.StartPos = GameGlobal.Vector3ToMsgVector2(start);
			msg.EndPos = GameGlobal.Vector3ToMsgVector2(end);
			MonoSingleton<MsgLoop>.Instance.Send(msg);
		}
	}

	public override void RemoveLine()
	{
		if (m_currLines.Count == 0)
		{
			return;
		}
		base.RemoveLine();
		if (IsOnline)
		{
			MonoSingleton<MsgLoop>.Instance.Send(new MsgSynRemoveLine());
		}
	}

	/// <summary>
	/// Also called by the fighter when the opponent's claim breaks the line.
	/// </summary>
	public override void ClearLine()
	{
		bool hadLine = m_currLines.Count > 0;
		base.ClearLine();
		if (m_isDrawing)
		{
			EndBack();
			EndDraw();
		}
		if (hadLine && IsOnline)
		{
			MonoSingleton<MsgLoop>.Instance.Send(new MsgSynClearLine());
		}
	}

	#endregion

	protected override void MpAutoRecovery()
	{
		if (PetInfo == null || m_isDrawing || m_currMpspeed <= 0f || m_currMp >= PetInfo.PetAttr.mp)
		{
			return;
		}
		PetInfo.AddMp(m_currMpspeed * Time.deltaTime, false);
	}

	#region network

	/// <summary>
	/// elemType 0 is a pet; the other client moves its opponent's pet with it.
	/// </summary>
	public override void SendStartMove()
	{
		Msg_c2s_s2c_StartMove msg = new Msg_c2s_s2c_StartMove();
		msg.pos = GameGlobal.Vector3ToMsgVector2(CurrPos);
		msg.elemType = 0;
		msg.elemId = 0;
		msg.dir = GameGlobal.Vector3ToMsgVector2(m_dir);
		msg.speed = m_currSpeed;
		MonoSingleton<MsgLoop>.Instance.Send(msg);
	}

	public override void SendStopMove()
	{
		Msg_c2s_s2c_StopMove msg = new Msg_c2s_s2c_StopMove();
		msg.elemType = 0;
		msg.elemId = 0;
		msg.pos = GameGlobal.Vector3ToMsgVector2(CurrPos);
		MonoSingleton<MsgLoop>.Instance.Send(msg);
	}

	#endregion
}
