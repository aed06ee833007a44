/// <summary>
/// The places of the military base the camera can be anchored at.
/// </summary>
public enum MilitaryBaseCameraAnchorId
{
    HeadquartersOverview,
    CommandCenter,
    RecruitmentField,
    HQRoom,
    Gym,
    Hospital,
    Warehouse
}
