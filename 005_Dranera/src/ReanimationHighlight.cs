/*
 * Clickable highlight for a soldier who can be reanimated. Initialize stores the soldier's
 * identity, and each button click raises HighlightTap with it. ShowSoldierSilhouette builds a view
 * of the soldier at the pivot and makes it invisible.
 */
using System;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

public class ReanimationHighlight : MonoBehaviour
{
    [SerializeField]
    private UIEventButton button;

    [SerializeField]
    private Transform soldierPivot;

    private SoldierIdentity targetSoldierIdentity;

    public event Action<SoldierIdentity> HighlightTap;

    protected void Awake()
    {
        // Subscribing in Awake ties the click to this component for its whole life.
        this.button.Click += this.Button_Click;
    }

    public void Initialize(SoldierIdentity soldierIdentity)
    {
        // Clicks before this call report the field's default identity.
        this.targetSoldierIdentity = soldierIdentity;
    }

    public void ShowSoldierSilhouette(BattleSoldier battleSoldier)
    {
        BattleSoldierView battleSoldierView = SoldierAssembler.CreateBattleSoldier(battleSoldier);
        Transform soldierTransform = battleSoldierView.transform;
        // Parenting to the pivot and zeroing the local pose places the silhouette exactly on the
        // pivot.
        soldierTransform.parent = this.soldierPivot;
        soldierTransform.localPosition = Vector3.zero;
        soldierTransform.localRotation = Quaternion.identity;
        battleSoldierView.StartInvisibility();
    }

    private void Button_Click()
    {
        this.OnHighlightTap(this.targetSoldierIdentity);
    }

    private void OnHighlightTap(SoldierIdentity obj)
    {
        // Copies the delegate so the null check and the call use the same handler list.
        Action<SoldierIdentity> handler = this.HighlightTap;
        if (handler != null)
        {
            handler(obj);
        }
    }
}
