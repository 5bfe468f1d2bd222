//宠物食用策略
public abstract class FeedPet
{
    /// <summary>
    /// This is the entry point callers use. Both subclasses implement it by forwarding the pet id
    /// to UpgradePetAttr.
    /// </summary>
    public abstract void Feed(int petId);
    protected abstract void UpgradePetAttr(int PetId);
}
//食用 来提升等级
public class FeedPetForUpgradLevel : FeedPet
{
    public override void Feed(int petId)
    {
        UpgradePetAttr(petId);
    }
    protected override void UpgradePetAttr(int PetId)
    {
    }
}
/// <summary>
/// It forwards the same way as the level variant, so callers choose the behaviour by which instance
/// they hold.
/// </summary>
public class FeedPetForUpgradeStar : FeedPet
{
    public override void Feed(int petId)
    {
        UpgradePetAttr(petId);
    }
    protected override void UpgradePetAttr(int PetId)
    {
    }
}
