/*
 * Cross-fades two sprites: each tweenClick flips state, makes the visible sprite the start and the
 * other the end, shows the end at alpha 0 and switches on Tween, which Update then runs every
 * frame until the fade finishes.
 */
using UnityEngine;

public class ButtonAlphaTween : MonoBehaviour {

	public UISprite sprite_01;
	public UISprite sprite_02;
	bool tweenSwitch;
	bool state;
	public float tweenTime;

	UISprite sp_start;
	UISprite sp_end;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (tweenSwitch)
			Tween();
	}

	public void tweenClick()
	{
		if (state) {
			sp_start = sprite_02;
			sp_end = sprite_01;
			sp_end.alpha = 0;
			sp_end.gameObject.SetActive(true);
			tweenSwitch = true;
			state = false;
		}
		else{
			sp_start = sprite_01;
			sp_end = sprite_02;
			sp_end.alpha = 0;
			sp_end.gameObject.SetActive(true);
			tweenSwitch = true;
			state = true;
		}
		tweenSwitch = true;
	}

	public void Tween ()
	{
		sp_start.alpha -= Time.deltaTime * tweenTime;
		sp_end.alpha += Time.deltaTime * tweenTime;
		// Either threshold ends the fade; at tweenTime 2 and 60 fps each frame moves alpha by
		// about 0.033, so it ends after about 30 frames.
		if (sp_start.alpha <= 0.02 || sp_end.alpha >= 0.98) {
			sp_start.alpha = 0;
			sp_end.alpha = 1;
			tweenSwitch = false;
			sp_start.gameObject.SetActive(false);
		}
	}
	public void tweenClick_02 ()
	{

	}
}
