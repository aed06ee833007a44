using UnityEngine;

/// <summary>
/// Scene objects that look different for a VIP player: the VIP objects are shown and the regular
/// ones hidden while the VIP appearance is on.
/// </summary>
public class VipEnvironmentObject : MonoBehaviour
{
    [SerializeField]
    private GameObject[] vipObjects;

    [SerializeField]
    private GameObject[] regularObjects;

    /// <summary>
    /// The appearance changes at once, animated or not.
    /// </summary>
    public void SwitchVipAppearanceOn(bool isAnimated)
    {
        SetVipAppearance(true);
    }

    public void SwitchVipAppearanceOff()
    {
        SetVipAppearance(false);
    }

    private void SetVipAppearance(bool isVip)
    {
        foreach (GameObject vipObject in vipObjects)
        {
            vipObject.SetActive(isVip);
        }

        foreach (GameObject regularObject in regularObjects)
        {
            regularObject.SetActive(!isVip);
        }
    }
}
