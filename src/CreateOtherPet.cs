/*
 * Creates an opposing pet on the OtherPlayer layer with an OtherPetControl whose HP starts at
 * PetAttr.hp. Only the networked setup adds a RecvMove, so RecvSyn stays null after the native
 * setup.
 */
using UnityEngine;
using DevelopEngine;

public class CreateOtherPet : CreateRolePet
{

	private OtherPetControl m_Control;
	private RecvMove m_recvMove;
    


    public OtherPetControl Contrl
    {
        get { return m_Control; }
    }

    public override void CreatePetModel(MsgDefine.Struct_CombatPet_Info petInfo)
    {
        base.CreatePetModel(petInfo);
        m_model.layer = LayerMask.NameToLayer("OtherPlayer");
    }

	public void AddOtherPetControl()
	{
		m_Control = m_model.AddComponent<OtherPetControl>();
		m_Control.InitInfo(this);
		m_recvMove = m_model.AddComponent<RecvMove>();
		m_Control.CurrHp = PetAttr.hp;
	}

	public void AddOtherPetControlForNative()
	{
		m_Control = m_model.AddComponent<OtherPetControl>();
		m_Control.CurrHp = PetAttr.hp;
		m_Control.InitInfo(this);
	}

    public RecvMove RecvSyn
    {
        get{
            return m_recvMove;
        }
    }
}
