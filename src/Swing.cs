/*
 * Bounces the object up and down without end. It rises from its start height at speed V0, slowed
 * by G, until the speed reaches 0, then falls from that peak H until it reaches the start height,
 * snaps back and rises again. With V0 of 2 and G of 9.8, the rise lasts about 0.2 s and climbs
 * about 0.2 units.
 */
using UnityEngine;

public class Swing : MonoBehaviour {
	
	private float V;
	private float S;
	private float T;
	public float V0 = 2.0f;
	private Vector3 initPos;
	public float G = 9.8f;
	private float H;
	private bool IsUp = true;
	
	// Use this for initialization
	void Start () {
		initPos = this.transform.position;
		T = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		T += Time.deltaTime;
		if(IsUp)
		{
			V = V0 - G*T; 
			if(V > 0)
			{
				S = V0 * T - 0.5f * G * T * T;
				Vector3 tempPos = initPos;
				tempPos.y = initPos.y + S;
				this.transform.position = tempPos;
			}
			else
			{
				T = 0;
				IsUp = false;
				H = this.transform.position.y;
			}
		}
		else
		{
			S = 0.5f * G * T * T;
			Vector3 tempPos = this.transform.position;
			tempPos.y = H - S;
			this.transform.position = tempPos;
			if(tempPos.y <= initPos.y)
			{
				this.transform.position = initPos;
				T = 0;
				IsUp = true;
			}
		}
	}
}
