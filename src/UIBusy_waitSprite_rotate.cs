/*
 * Spins the busy indicator in 45-degree steps. Start sets rotateTime to 0.1 s, replacing any
 * inspector value, so it steps about ten times a second.
 */
using UnityEngine;

public class UIBusy_waitSprite_rotate : MonoBehaviour
{
	public float rotateTime;

	private float timeTick;
	void Start ()
	{
		timeTick = 0;

		rotateTime = 0.1f;
	}

	void Update ()
	{
		timeTick += Time.deltaTime;
		if(timeTick >= rotateTime)
		{
			timeTick = 0;
			gameObject.transform.Rotate (0, 0, 45);
		}

	}
}
