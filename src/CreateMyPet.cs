/*
 * Creates the player's own pet on the Player layer and attaches its MainPetControl, then keeps MP
 * and power within their maxima and pushes each change to the in-game UI. Both control setups call
 * CreateCollierCheckPoints before SetPet, and only the networked one adds SynMove.
 */
using UnityEngine;
using DevelopEngine;

public class CreateMyPet : CreateRolePet
{
    protected MainPetControl m_control;

    private RoleExtendAttribute m_roleExtendAttr = new RoleExtendAttribute();
    

    public RoleExtendAttribute ExtendAttr
    {
        get { return m_roleExtendAttr; }
    }

    public MainPetControl PetCtl
    {
        get { return m_control; }
    }

    public override void CreatePetModel(MsgDefine.Struct_CombatPet_Info petInfo)
    {
        base.CreatePetModel(petInfo);
        m_model.layer = LayerMask.NameToLayer("Player");
    }

    public void AddMyPetControl()
    {
        m_control = m_model.AddComponent<MainPetControl>();
        m_control.CreateCollierCheckPoints();
        m_control.SetPet(this);
		m_model.gameObject.AddComponent<SynMove>();
    }

    public void AddMyPetControlForNative()
    {
        m_control = m_model.AddComponent<MainPetControl>();
        m_control.CreateCollierCheckPoints();
        m_control.SetPet(this);
    }

    /// <summary>
    /// Adds MP, or removes it when mp is negative, clamped to 0..PetAttr.mp; for example, with a
    /// max of 100 and a current 90, adding 20 gives 100. When the loss does not come from drawing
    /// and a drawing is in progress, StartDrawMp drops by the same amount, floored at 0.
    /// </summary>
    public void AddMp(float mp, bool isDraw)
    {
        float lastHp = m_control.CurrHp;
        m_control.CurrMp += mp;

        if(m_control.CurrMp < 0){
            m_control.CurrMp = 0;
        }
        if(m_control.CurrMp > PetAttr.mp){
            m_control.CurrMp = PetAttr.mp;
        }
        if(isDraw == false && m_control.IsDrawing() && mp < 0){
            m_control.StartDrawMp += mp;
            if(m_control.StartDrawMp < 0){
                m_control.StartDrawMp = 0;
            }
        }

        UIInGameNew uiInGame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
        if (uiInGame != null)
        {
            uiInGame.setMp(m_control.Camp, m_control.CurrMp / PetAttr.mp);
            uiInGame.SetMpLabValue(m_control.Camp, (int)m_control.CurrMp, (int)PetAttr.mp);
        }
    }

    /// <summary>
    /// Sets power absolutely, clamped to 0..MaxPower, and then shows it in the UI as a count of
    /// grid cells.
    /// </summary>
    public void ChangePower(float power)
    {
        if (power < 0)
        {
            m_control.CurrPower = 0;
        }
        else if (power > PetAttr.MaxPower)
        {
            m_control.CurrPower = PetAttr.MaxPower;
        }
        else
        {
            m_control.CurrPower = power;
        }

        //更新UI

        UIInGameNew uiInGame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
        if (uiInGame != null)
        {
            uiInGame.setPower(m_control.Camp, CurrPowerGridNum());
        }
    }


    private int CurrPowerGridNum()
    {
        // Splits MaxPower into six cells; with MaxPower 100 each cell is about 16.67, so power 40
        // shows 2 cells and power 100 shows 6.
        float powerInGrid = PetAttr.MaxPower / 6f;
        float currPower = m_control.CurrPower;
        return (int)(currPower / powerInGrid);
    }
}
