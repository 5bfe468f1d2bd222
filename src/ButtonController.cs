/*
 * Gives every button below a given root the same press feedback: InitButton stores the root, then
 * sets hover and pressed tint on each UIButton and hover and pressed scale on each UIButtonScale,
 * and turns off each UIButtonOffset. GetComponentsInChildren is called with true, so inactive
 * children are set up too.
 */
using UnityEngine;
using DevelopEngine;

public class ButtonController : MonoSingleton<ButtonController>
{
	private GameObject m_mainObject = null;
	
	public void InitButton(GameObject mainObject)
	{
		// Must be stored before the three passes run, because each pass searches below this root.
		m_mainObject = mainObject;
		InitButtonBasic();
		InitButtonScale();
		InitButtonOffset();
	}
	
	private void InitButtonBasic()
	{
		UIButton[] buttonList = m_mainObject.transform.GetComponentsInChildren<UIButton>(true);
		foreach(UIButton _button in buttonList)
		{
			_button.SetHoverColor(1.0f,1.0f,1.0f,1.0f);
			_button.SetPressedColor(0.5f, 0.5f, 0.5f, 1.0f);
		}
	}

	private void InitButtonScale()
	{
		UIButtonScale[] buttonList = m_mainObject.transform.GetComponentsInChildren<UIButtonScale>(true);
		foreach(UIButtonScale _button in buttonList)
		{
			_button.SetHover(new UnityEngine.Vector3(1.0f,1.0f,1.0f));
			_button.SetPressed(new UnityEngine.Vector3(0.95f,0.95f,0.95f));
		}
	}
	
	private void InitButtonOffset()
	{
		UIButtonOffset[] buttonList = m_mainObject.transform.GetComponentsInChildren<UIButtonOffset>(true);
		foreach(UIButtonOffset _button in buttonList)
		{
			_button.enabled = false;
		}
	}
	
}
