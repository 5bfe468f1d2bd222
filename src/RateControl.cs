/*
 * Shows a rating from 1 to 7 and then plays a scale tween. Ratings 1 to 4 hide the S group and
 * show one sprite with the matching letter sprite name. Ratings 5 to 7 hide that sprite and show
 * the S group with one to three S sprites turned on.
 */
using UnityEngine;

public class RateControl : MonoBehaviour {
	/*
	 7     SSS
	 6     SS
	 5     S
	 4     A
	 3     B
	 2     C
	 1     D
*/
	public UISprite sp_normalRate;
	public GameObject obj_sssRate;
	public UISprite sp_s1;
	public UISprite sp_s2;
	public UISprite sp_s3;

	/// <summary>
	/// Rating 5 shows only sp_s2, 6 adds sp_s3, and 7 shows all three. A value outside 1 to 7
	/// changes no sprite but still shows the object and plays the tween, so the previous rating
	/// stays on screen.
	/// </summary>
	public void setRate(int rate){
		switch(rate){
		case 7:
			obj_sssRate.SetActive(true);
			sp_s1.gameObject.SetActive(true);
			sp_s2.gameObject.SetActive(true);
			sp_s3.gameObject.SetActive(true);
			sp_normalRate.gameObject.SetActive(false);
			break;
		case 6:
			obj_sssRate.SetActive(true);
			sp_s1.gameObject.SetActive(false);
			sp_s2.gameObject.SetActive(true);
			sp_s3.gameObject.SetActive(true);
			sp_normalRate.gameObject.SetActive(false);
			break;
		case 5:
			obj_sssRate.SetActive(true);
			sp_s1.gameObject.SetActive(false);
			sp_s2.gameObject.SetActive(true);
			sp_s3.gameObject.SetActive(false);
			sp_normalRate.gameObject.SetActive(false);
			break;
		case 4:
			obj_sssRate.SetActive(false);
			sp_normalRate.spriteName = "zhandoujieguo_a";
			sp_normalRate.gameObject.SetActive(true);
			break;
		case 3:
			obj_sssRate.SetActive(false);
			sp_normalRate.spriteName = "zhandoujieguo_b";
			sp_normalRate.gameObject.SetActive(true);
			break;
		case 2:
			obj_sssRate.SetActive(false);
			sp_normalRate.spriteName = "zhandoujieguo_c";
			sp_normalRate.gameObject.SetActive(true);
			break;
		case 1:
			obj_sssRate.SetActive(false);
			sp_normalRate.spriteName = "zhandoujieguo_d";
			sp_normalRate.gameObject.SetActive(true);
			break;
		default:
			break;
		}
		gameObject.SetActive(true);
		// Needs a TweenScale on the same object; Play(true) runs it forward.
		gameObject.GetComponent<TweenScale>().Play(true);
	}


}
