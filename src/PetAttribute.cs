/// <summary>
/// 出战宠物的属性：血量、魔法值、魔法恢复速度、画线速度、移动速度
/// </summary>
public class PetAttribute
{
	private float m_maxHeathPoint;
	private float m_currHeathPoint;
	private float m_maxMagicPoint;
	private float m_currMagicPoint;
	private float m_magicRecoveryRate;
	private float m_drawLineSpeed;
	private float m_moveSpeed;

	/// <summary>
	/// Current HP, MP and both speeds come from the arguments, while the maxima and the MP recovery
	/// rate all start at 1 and change only through their setters.
	/// </summary>
	public PetAttribute(float hp, float mp, float moveSpeed, float drawSpeed)
	{
		m_currHeathPoint = hp;
		m_currMagicPoint = mp;
		m_moveSpeed = moveSpeed;
		m_drawLineSpeed = drawSpeed;
		m_maxHeathPoint = 1f;
		m_maxMagicPoint = 1f;
		m_magicRecoveryRate = 1f;
	}

	/// <summary>
	/// None of the setters clamp or validate, so nothing holds CurrHP within 0..MaxHP or CurrMP
	/// within 0..MaxMP, and callers must keep those ranges themselves.
	/// </summary>
	public float MaxHP
	{
		get { return m_maxHeathPoint; }
		set { m_maxHeathPoint = value; }
	}

	public float CurrHP
	{
		get { return m_currHeathPoint; }
		set { m_currHeathPoint = value; }
	}

	public float MaxMP
	{
		get { return m_maxMagicPoint; }
		set { m_maxMagicPoint = value; }
	}

	public float CurrMP
	{
		get { return m_currMagicPoint; }
		set { m_currMagicPoint = value; }
	}

	public float MPRecoveryRate
	{
		get { return m_magicRecoveryRate; }
		set { m_magicRecoveryRate = value; }
	}

	public float DrawLineSpeed
	{
		get { return m_drawLineSpeed; }
		set { m_drawLineSpeed = value; }
	}

	public float MoveSpeed
	{
		get { return m_moveSpeed; }
		set { m_moveSpeed = value; }
	}
}
