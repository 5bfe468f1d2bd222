/// <summary>
/// Controller of the local player's pet: the joystick moves it and the draw button lays its line.
/// </summary>
public class MainPetControl : PetControlBase
{
	public delegate void OperateCallBack();

	public OperateCallBack MoveCallBack;
	public OperateCallBack DrawLineCallBack;
	public OperateCallBack MpLossCallBack;
	public OperateCallBack BeginBackLineCallBack;
	public OperateCallBack EndBackLineCallBack;

	public CreateMyPet PetInfo { get; private set; }
	public float StartDrawMp { get; set; }
	public bool IsPressDrawLineBtn { get; private set; }

	public void SetPet(CreateMyPet pet) { throw new System.NotImplementedException(); }
	public void CreateCollierCheckPoints() { throw new System.NotImplementedException(); }
	public bool IsDrawing() { throw new System.NotImplementedException(); }
	public void SetDrawLineState(int state) { throw new System.NotImplementedException(); }
	public void ChangeDrawingState(bool isDrawing) { throw new System.NotImplementedException(); }
	public float GetCurrLineLenth() { throw new System.NotImplementedException(); }
	public void PlayHitSound() { throw new System.NotImplementedException(); }
	public void PlayCircleAreaSound() { throw new System.NotImplementedException(); }
}
