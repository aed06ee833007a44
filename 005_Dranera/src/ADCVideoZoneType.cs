/// <summary>
/// Lists the ad video zone kinds: None, Interstitial and V4VC.
/// </summary>
public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC
}
