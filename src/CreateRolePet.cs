/*
 * Shared base for pet creation. CreatePetModel looks up the pet template by id, instantiates its
 * model from the Roles prefab path at the given position and yaw, and copies the combat stats into
 * PetAttr. AddHp and ChangeHp then adjust a control's current HP with PetAttr.hp as the maximum,
 * and refresh the HP bar and label for that control's camp. AddHp also fires the death or hit
 * callback.
 */
using System;
using UnityEngine;
using DevelopEngine;

public class CreateRolePet
{
    /// <summary>
    /// Holds the stats copied from the combat info; hp and mp act as the caps for a control's
    /// current HP and MP.
    /// </summary>
    public struct PetAttribute
    {
        public float hp;
        public float mp;
        public float moveSpeed;
        public float drawSpeed;
        public float mpSpeed;
        public float MaxPower;
        public float CurrPower;
    }

    public delegate void DeadDelegate();

    protected PetTemplate m_petTemplate;
    protected UIInGameNew m_uiInGame;
    public DeadDelegate DeadCallBack;

    public DeadDelegate HitCallBack;

    protected GameObject m_model;

    public PetAttribute PetAttr;

    public PetTemplate PetTemplate
    {
        get { return m_petTemplate; }
        set { m_petTemplate = value; }
    }

    public virtual void CreatePetModel(MsgDefine.Struct_CombatPet_Info petInfo)
    {

        m_petTemplate = GameTables.petTable.Get(petInfo.tempid);
        // With no template the method returns before PetAttr is filled, so every stat stays at
        // zero.
        if (m_petTemplate == null)
        {
            Debug.LogError("pet tabel error id = " + petInfo.tempid);
            return;
        }
        string roleName = "Roles/" + m_petTemplate.ModelName;
        m_model = MonoSingleton<ResouceManager>.Instance.GetPrefab(roleName);
        // A missing prefab leaves m_model null, but the stats below are still copied.
        if (m_model != null)
        {
            Vector3 pos = new Vector3(petInfo.pos.x, petInfo.pos.y, petInfo.pos.z);
            float Dir = petInfo.Dir;

            m_model = UnityEngine.Object.Instantiate(m_model, pos, Quaternion.identity) as GameObject;
            m_model.transform.eulerAngles = new Vector3(0, Dir, 0);
            m_model.collider.isTrigger = true;
        }
        PetAttr.hp = petInfo.hp;
        PetAttr.mp = petInfo.mp;
        PetAttr.moveSpeed = petInfo.moveSpeed;
        PetAttr.drawSpeed = petInfo.drawSpeed;
        PetAttr.MaxPower = petInfo.MaxPower;
        PetAttr.CurrPower = petInfo.CurrPower;
        PetAttr.mpSpeed = petInfo.mpSpeed;
    }


    /// <summary>
    /// hp is a delta, negative for damage. Every call that leaves HP at or below 0 invokes
    /// DeadCallBack, even when HP was already 0, and any other result invokes HitCallBack,
    /// including a heal.
    /// </summary>
    public void AddHp(PetControlBase control, float hp)
    {
        PetControlBase petCtl = control;
		MainPetControl pet = petCtl as MainPetControl;
		if (pet != null) {
			pet.PlayHitSound();
		}
        petCtl.CurrHp += hp;

        if (petCtl.CurrHp <= 0)
        {
            if (DeadCallBack != null)
            {
                DeadCallBack();
            }

            petCtl.CurrHp = 0;
        }
        else
        {
            if (HitCallBack != null)
            {
                HitCallBack();
            }
        }

        if (petCtl.CurrHp > PetAttr.hp)
        {
            petCtl.CurrHp = PetAttr.hp;
        }


        m_uiInGame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
        if (m_uiInGame != null)
        {
            m_uiInGame.setHp(petCtl.Camp, petCtl.CurrHp / PetAttr.hp);
			m_uiInGame.setHp(petCtl.Camp, petCtl.CurrHp / PetAttr.hp);
			// Fractional HP above 0 is shown as 1, because the int cast would otherwise show 0 for
			// a value such as 0.4.
			if(petCtl.CurrHp>0 && petCtl.CurrHp<= 1){
				m_uiInGame.SetHpLabValue(petCtl.Camp, 1, (int)PetAttr.hp);
			}else{
				m_uiInGame.SetHpLabValue(petCtl.Camp, (int)petCtl.CurrHp, (int)PetAttr.hp);
			}
        }
    }


    /// <summary>
    /// Sets HP absolutely, clamped to 0..PetAttr.hp, without invoking either callback.
    /// </summary>
    public void ChangeHp(PetControlBase control, int hp)
    {
        PetControlBase petCtl = control;
        petCtl.CurrHp = hp;
        if (petCtl.CurrHp < 0)
        {
            petCtl.CurrHp = 0;
        }
        else if (petCtl.CurrHp > PetAttr.hp)
        {
            petCtl.CurrHp = PetAttr.hp;
        }
        m_uiInGame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
        if (m_uiInGame != null)
        {
            m_uiInGame.setHp(petCtl.Camp, petCtl.CurrHp / PetAttr.hp);
			if(petCtl.CurrHp>0 && petCtl.CurrHp<= 1){
				m_uiInGame.SetHpLabValue(petCtl.Camp, 1, (int)PetAttr.hp);
			}else{
				m_uiInGame.SetHpLabValue(petCtl.Camp, (int)petCtl.CurrHp, (int)PetAttr.hp);
			}
        }
    }
}
