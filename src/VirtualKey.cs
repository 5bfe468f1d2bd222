/*
 * Links an on-screen direction key to a JoyStick. Activating it sets the stick's pressed flag and
 * this key's direction and plays the tween forward; deactivating it resets the direction to
 * EJoyDir_M and plays the tween back.
 */
using UnityEngine;

public  class VirtualKey : MonoBehaviour {
	public JoyStick Joy;
	public EJoyDir Dir;
	
	public UISprite sp_circleLight;
	
	public TweenScale ts;
	
	public void SetActivity(bool isActivity)
	{
		Joy.virtualKeyPress = isActivity;
		if(isActivity)
		{	
			Joy.m_dir = Dir;
			ts.Play(true);
			sp_circleLight.gameObject.SetActive(true);
		}
		else
		{	
			Joy.m_dir = EJoyDir.EJoyDir_M;
			ts.Play(false);
			sp_circleLight.gameObject.SetActive(false);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
