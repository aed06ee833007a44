using Dranera.Unity.Actions;

/// <summary>
/// Switches the VIP appearance of the object on, animated, and goes on.
/// </summary>
public class SwitchObjectVipAppearanceAction : ExecutingAction
{
    private readonly VipEnvironmentObject vipObject;

    public SwitchObjectVipAppearanceAction(VipEnvironmentObject vipObject)
    {
        this.vipObject = vipObject;
    }

    public override void Execute()
    {
        vipObject.SwitchVipAppearanceOn(true);
        InvokeNextActions();
    }
}
