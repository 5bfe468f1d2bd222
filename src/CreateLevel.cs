/*
 * Builds a fight scene. A coroutine loads the scene asynchronously and then hands control back to
 * the Fighter, and factory methods create the player's pet, the opposing pets, the camera
 * controller, line shapes and NPCs. Each pet factory has two forms: one takes a server combat-info
 * struct directly, and the other builds that struct from a local PetInfo plus a position and
 * facing. Both forms then run the same model and control setup. The camera factory needs a main
 * camera, so it only works once the loaded scene provides one.
 */
using UnityEngine;
using System.Collections;
using DevelopEngine;
using System.Collections.Generic;

public class CreateLevel {

	/// <summary>
	/// Holds the pending scene load only while LoadLevel waits on it, and is reset to null once the
	/// load completes.
	/// </summary>
	private AsyncOperation async;

	/// <summary>
	/// Coroutine that shows the busy UI for every fighter type except the new-guide one, waits
	/// until the scene load finishes, and then calls back into the fighter with the optional
	/// resource info.
	/// </summary>
	public IEnumerator LoadLevel(Fighter finishCallbackObj, string scenceName, MsgDefine.Msg_s2c_StartFighterResource info = null)
	{
		if(finishCallbackObj.FighterType != EFighterType.EFighterType_NewGuid){
			MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
		}
		async = Application.LoadLevelAsync(scenceName);
		yield return async;
		async = null;
		//for others pet has pet info cannot hide busy because the pretend res not loaded finish
		if(info == null){
			MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
		}
		// Runs whether or not the busy UI was hidden, so the fighter always receives info,
		// possibly null, after the scene is active.
		finishCallbackObj.LoadScenceFinish(info);
	}
	/// <summary>
	/// 创建自己的宠物
	/// </summary>
	public CreateMyPet CreateMyPet(MsgDefine.Struct_CombatPet_Info petInfo)
	{
		CreateMyPet createPet = new CreateMyPet();
		createPet.CreatePetModel(petInfo);
		createPet.AddMyPetControl();

        return createPet;
	}

	public CreateMyPet CreateMyPet(PetInfo petInfo, float dir, Vector3 pos, bool isNewGuide = false){
		// Copies the pet's stats into a combat-info struct with power starting at 0 out of 100, so
		// local fights reuse the same CreatePetModel path as server-driven ones; the guide path
		// swaps in a fixed template id.
		MsgDefine.Struct_CombatPet_Info mainPet = new MsgDefine.Struct_CombatPet_Info();
		mainPet.CurrPower = 0;
		mainPet.Dir = dir;
		mainPet.drawSpeed = petInfo.DrawSpeed;
		mainPet.hp = petInfo.Hp;
		mainPet.level = petInfo.level;
		mainPet.MaxPower = 100;
		mainPet.moveSpeed = petInfo.MoveSpeed;
		mainPet.mp = petInfo.Mp;
		mainPet.mpSpeed = petInfo.mpSpeed;
		mainPet.pos = new MsgDefine.MsgVector3 (pos.x, pos.y, pos.z);
		mainPet.starLevel = petInfo.StarLevel;
		if(isNewGuide){
			mainPet.tempid = 7;
		}else{
			mainPet.tempid = petInfo.petid;
		}
		CreateMyPet createPet = new CreateMyPet();
		createPet.CreatePetModel(mainPet);
		// Unlike AddMyPetControl, the native setup adds no SynMove component.
		createPet.AddMyPetControlForNative();
		return createPet;
	}

	/// <summary>
	/// 相机控制
	/// </summary>
	public CameraControl ControlCamera()
	{
		CameraControl camera = null;
        Camera mainCamera = Camera.main;
        if (mainCamera == null)
        {
            Debug.LogError("not have main camera");
            return null;
        }
        // Each call adds another CameraControl to the main camera's object.
        camera = mainCamera.gameObject.AddComponent<CameraControl>();
		camera.IsFollowTarget = true;//该相机是否跟随自己的角色
		camera.IsUIOperate = true;
		return camera;
	}

	/// <summary>
	/// 创建其他的玩家
	/// </summary>
	public CreateOtherPet CreateOtherPet(MsgDefine.Struct_CombatPet_Info petInfo)
	{
		CreateOtherPet createPet = new CreateOtherPet();
		createPet.CreatePetModel(petInfo);
		createPet.AddOtherPetControl();

		return createPet;
	}

	public CreateOtherPet CreateOtherPet(PetInfo petInfo, float dir, Vector3 pos, bool isNewGuide = false){
		MsgDefine.Struct_CombatPet_Info otherPet = new MsgDefine.Struct_CombatPet_Info();
		otherPet.CurrPower = 0;
		otherPet.Dir = dir;
		otherPet.drawSpeed = petInfo.DrawSpeed;
		otherPet.hp = petInfo.Hp;
		otherPet.level = petInfo.level;
		otherPet.MaxPower = 100;
		otherPet.moveSpeed = petInfo.MoveSpeed;
		otherPet.mp = petInfo.Mp;
		otherPet.mpSpeed = petInfo.mpSpeed;
		otherPet.pos = new MsgDefine.MsgVector3 (pos.x, pos.y, pos.z);
		otherPet.starLevel = petInfo.StarLevel;
		if(isNewGuide){
			otherPet.tempid = 6;
		}else{
			otherPet.tempid = petInfo.petid;
			// Outside the guide, the opposing pet gets 300 HP above its PetInfo value; for
			// example, Hp 1000 becomes 1300.
			otherPet.hp += 300;
		}
		CreateOtherPet createPet = new CreateOtherPet();
		createPet.CreatePetModel(otherPet);
		createPet.AddOtherPetControlForNative();
		return createPet;
	}

	/// <summary>
	/// 创建形状
	/// </summary>
	public Shape CreateShap(List<MsgDefine.MsgVector2> vector2s)
	{
		Shape shap = new Shape();

		// Converts each message point to a Vector3 in order, because ShapePointToShapeLine needs
		// the full point list before it builds the lines.
		foreach(MsgDefine.MsgVector2 v2 in vector2s)
		{
			shap.CurrShape.Add(GameGlobal.MsgVector2ToVector3(v2));
		}

		shap.ShapePointToShapeLine();
		shap.ShowShape();

		return shap;
	}

    //新手引导
    public Shape CreateShap(List<Vector3> points)
    {
        Shape shap = new Shape();
        shap.CurrShape = points;
        //自动生成线段集合
        shap.ShapePointToShapeLine();
        shap.ShowShape();
        return shap;
    }

    public IEnumerator CreateNpcs(List<MsgDefine.Struct_Npc_Info> npcs)
    {
        foreach (MsgDefine.Struct_Npc_Info npcInfo in npcs)
        {
            CreateLevelNpc.CreateNpc(npcInfo);
            // Yields once per NPC, so creation is spread over several frames instead of happening
            // all at once.
            yield return 1;
        }
        yield return 0;
    }

}
