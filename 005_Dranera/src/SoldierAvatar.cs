using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// The 3D look of a soldier, with the bones effects are attached to. BuildAvatar records the
/// soldier class it is built for; the body parts and bones are the prefab's own.
/// </summary>
public class SoldierAvatar : MonoBehaviour
{
    public Transform chestBone;

    [SerializeField]
    private Transform footsBone;

    public Transform FootsBone
    {
        get { return footsBone; }
    }

    public SoldierClass SoldierClass { get; private set; }

    public void BuildAvatar(SoldierClass soldierClass, Genome genome, AvatarState state)
    {
        SoldierClass = soldierClass;
    }
}
