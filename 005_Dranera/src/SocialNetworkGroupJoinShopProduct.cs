/// <summary>
/// A free product that joins a social network group for a reward. It costs nothing, is always
/// affordable and acquirable, and has an empty formatted price. The description is a plus sign
/// followed by the real part of the join reward, so a reward of 50 reads "+50". The picture and
/// network name are copied from the group info at construction, while Name is read live. Acquire
/// subscribes to Joined before calling Join, so even a synchronous Joined is handled; the handler
/// unsubscribes and raises the success signal.
/// </summary>
public sealed class SocialNetworkGroupJoinShopProduct : ShopProduct
{
    private readonly SocialNetworkGroup socialNetworkGroup;

    public SocialNetworkGroupJoinShopProduct(SocialNetworkGroup socialNetworkGroup)
        : base(ShopProductType.Resource, new ShopProductAlwaysNotNewMarker())
    {
        this.socialNetworkGroup = socialNetworkGroup;
        PictureName = socialNetworkGroup.Info.PictureName;
        SocialNetworkName = socialNetworkGroup.Info.SocialNetworkName;
    }

    public override Price Price
    {
        get { return new Price(0, 0); }
    }

    public override bool IsEnoughMoney
    {
        get { return true; }
    }

    public override string Name
    {
        get { return socialNetworkGroup.Info.Name; }
    }

    public override string ProductDescription
    {
        get { return string.Format("+{0}", socialNetworkGroup.JoinReward.Real); }
    }

    public override string FormatedPrice
    {
        get { return string.Empty; }
    }

    public string PictureName { get; private set; }

    public SocialNetworkName SocialNetworkName { get; private set; }

    public override bool CanAcquire()
    {
        return true;
    }

    public override void Acquire()
    {
        base.Acquire();
        socialNetworkGroup.Joined += Group_Joined;
        socialNetworkGroup.Join();
    }

    private void Group_Joined(string groupId)
    {
        socialNetworkGroup.Joined -= Group_Joined;
        OnAcquireSucceeded();
    }
}
