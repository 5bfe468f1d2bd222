/*
 * Drives one pet's combat panel: HP and MP sliders and labels, gold, level and a row of power
 * pips. InitPetInGame collects the PowerInPet children, sets the icon and fills both bars; the MP
 * slider is optional and is null-checked wherever it is used. Gold is kept only as label text, so
 * AddGold reads the label back before adding. SetPower compares against the previous value to
 * decide whether the newly reached pip pulses.
 */
using UnityEngine;

public class PetInGame : MonoBehaviour 
{
	public GameObject powers;
	
	public UISlider slider_hp;
	public UISlider slider_mp;
	
	public UILabel lab_gold;
	public UILabel lab_level;
	
	public UISprite sp_petIcon;
	
	public UILabel lab_nowHp;
	public UILabel lab_maxHp;
	
	public UILabel lab_nowMp;
	public UILabel lab_maxMp;
	
	private int powerLast;
	
	private PowerInPet[] m_power;
	
	private PetTemplate petTemplate;
	
	public void InitPetInGame(PetTemplate temp)
	{
		// Must run before SetPower, which loops over the pips collected here, inactive ones
		// included.
		InitPower();

		ToolsBasic.SetSPandFit(sp_petIcon, temp.CombatIcoName);
		
		slider_hp.sliderValue = 1;
		if (slider_mp!=null)
		{
			slider_mp.sliderValue = 1;
		}
	}
	
	public void SetHPValue(int nowValue,int maxValue)
	{
		lab_nowHp.text = nowValue.ToString();
		lab_maxHp.text = maxValue.ToString();
	}
	
	public void SetMpValue(int nowValue,int maxValue)
	{
		lab_nowMp.text = nowValue.ToString();
		lab_maxMp.text = maxValue.ToString();
	}
	
	public void SetHpSlider(float value)
	{
		slider_hp.sliderValue = value;
	}
	
	public void SetMpSlider(float value)
	{
		if(slider_mp!=null)
		{
			slider_mp.sliderValue = value;
		}
	}
	
	public void AddGold(int value)
	{
		// int.Parse throws if the label does not hold a plain integer, so SetGold should set a
		// number first; e.g. "120" plus 30 shows "150".
		int goldLast = int.Parse(lab_gold.text);
		lab_gold.text = (goldLast+value).ToString();
	
	}
	
	public void SetGold(int value)
	{
		lab_gold.text = value.ToString();	
	}
	
	public void SetLevel(string levelStr)
	{
		lab_level.text = levelStr;
	}
	
	private void InitPower()
	{
		m_power = powers.GetComponentsInChildren<PowerInPet>(true);
	}
	
	public void SetPower(int power)
	{
		bool toAdd = false;
		// powerLast starts at 0, so the first positive value counts as a rise.
		if(power > powerLast)
		{
			toAdd = true;
		}
		else
		{
			toAdd = false;
		}
		
		powerLast = power;
		
		// Pips below the power are shown, the pip equal to it is shown and pulses only on a rise,
		// and pips above it are hidden; e.g. going from 2 to 3 shows pips 1-3, pulses pip 3 and
		// hides pips 4-6.
		foreach (PowerInPet item in m_power) 
		{
			if(power > item.powerValue)
			{
				item.gameObject.SetActive(true);
			}
			else if(power == item.powerValue)
			{
				item.gameObject.SetActive(true);
				if(toAdd)
				{
					TweenScale tweenScale = item.GetComponent<TweenScale> ();
					if(tweenScale!=null)
					{
						tweenScale.enabled = true;
						// Reset before Play restarts the scale tween from its beginning, even if
						// it has already run.
						tweenScale.Reset ();
						tweenScale.Play (true);
					}
				}
			}
			else
			{
				item.gameObject.SetActive(false);
			}
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
