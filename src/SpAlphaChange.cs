/*
 * While play is set, fades the sprite's alpha down to about 0.02 and back up to about 0.98 at one
 * unit per second, so one full cycle takes about two seconds; Up holds the current direction.
 */
using UnityEngine;

public class SpAlphaChange : MonoBehaviour {
	public bool play = false;
	public int animationTime = 1;
	public UISprite sprite;
	
	bool Up = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(play)
		{
			if(Up)
			{
				alphaUp();
			}
			else
			{
				alphaDown();
			}
			
		}
	}
	
	void alphaDown()
	{
		sprite.alpha-= Time.deltaTime * 1;
		if(sprite.alpha <=0.02f)
		{
			Up = true;
		}
		
	}
	
	void alphaUp()
	{
		sprite.alpha+= Time.deltaTime * 1;
		if(sprite.alpha >=0.98f)
		{
			Up = false;
		}
		
	}
}
