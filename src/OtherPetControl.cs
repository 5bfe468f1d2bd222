using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller of the opponent's pet, moved by the server or, in a native fight, by a script or AI.
/// </summary>
public class OtherPetControl : PetControlBase
{
	public delegate void OnTargetDelegate();

	public OnTargetDelegate OnTargetCallBack;

	public CreateOtherPet PetInfo { get; private set; }

	public void InitInfo(CreateOtherPet pet) { throw new System.NotImplementedException(); }
	public void MoveToTargetPoint(Vector3 target, float speed) { throw new System.NotImplementedException(); }
	public List<RenderLine> GetAllLines() { throw new System.NotImplementedException(); }
}
