/*
 * Shows a pet's star rating on five star sprites and can pulse one star with its TweenAlpha.
 * InitStarLevle activates the first N stars. OpenPetStarAlpha(level) activates and animates just
 * that star, and StopPetStarAlpha disables all five tweens without hiding any star.
 */
using UnityEngine;

public class StarLevelInPetMain : MonoBehaviour {
	public UISprite sp_star1;
	public UISprite sp_star2;
	public UISprite sp_star3;
	public UISprite sp_star4;
	public UISprite sp_star5;

	public void InitStarLevle(int starLevel){
		// Only 1 to 5 are handled; 0 or any other value leaves every star as it was.
		switch(starLevel){
		case 1:
			sp_star1.gameObject.SetActive(true);
			sp_star2.gameObject.SetActive(false);
			sp_star3.gameObject.SetActive(false);
			sp_star4.gameObject.SetActive(false);
			sp_star5.gameObject.SetActive(false);
			break;
		case 2:
			sp_star1.gameObject.SetActive(true);
			sp_star2.gameObject.SetActive(true);
			sp_star3.gameObject.SetActive(false);
			sp_star4.gameObject.SetActive(false);
			sp_star5.gameObject.SetActive(false);
			break;
		case 3:
			sp_star1.gameObject.SetActive(true);
			sp_star2.gameObject.SetActive(true);
			sp_star3.gameObject.SetActive(true);
			sp_star4.gameObject.SetActive(false);
			sp_star5.gameObject.SetActive(false);
			break;
		case 4:
			sp_star1.gameObject.SetActive(true);
			sp_star2.gameObject.SetActive(true);
			sp_star3.gameObject.SetActive(true);
			sp_star4.gameObject.SetActive(true);
			sp_star5.gameObject.SetActive(false);
			break;
		case 5:
			sp_star1.gameObject.SetActive(true);
			sp_star2.gameObject.SetActive(true);
			sp_star3.gameObject.SetActive(true);
			sp_star4.gameObject.SetActive(true);
			sp_star5.gameObject.SetActive(true);
			break;
		}
	}

	private void OpenPetStarAlpha(int starLevel,bool isOpen)
	{
		if(isOpen)
		{
			// Other stars are left alone, so tweens enabled earlier keep running until stopped.
			switch(starLevel)
			{
			case 1:
				sp_star1.gameObject.SetActive(true);
				sp_star1.GetComponent<TweenAlpha>().enabled=true;
				break;
			case 2:
				sp_star2.gameObject.SetActive(true);
				sp_star2.GetComponent<TweenAlpha>().enabled=true;
				break;
			case 3:
				sp_star3.gameObject.SetActive(true);
				sp_star3.GetComponent<TweenAlpha>().enabled=true;
				break;
			case 4:
				sp_star4.gameObject.SetActive(true);
				sp_star4.GetComponent<TweenAlpha>().enabled=true;
				break;
			case 5:
				sp_star5.gameObject.SetActive(true);
				sp_star5.GetComponent<TweenAlpha>().enabled=true;
				break;

			}
		}
		else
		{
			// starLevel is not read here. Every star sprite needs a TweenAlpha component, or these
			// lines throw.
			sp_star1.GetComponent<TweenAlpha>().enabled=false;
			sp_star2.GetComponent<TweenAlpha>().enabled=false;
			sp_star3.GetComponent<TweenAlpha>().enabled=false;
			sp_star4.GetComponent<TweenAlpha>().enabled=false;
			sp_star5.GetComponent<TweenAlpha>().enabled=false;	
		}
		
	}

	public void OpenPetStarAlpha(int starLevel){
		OpenPetStarAlpha(starLevel,true);
	}
	public void StopPetStarAlpha(){
		// The level passed is unused by the stop path.
		OpenPetStarAlpha(0,false);
	}

	
}
