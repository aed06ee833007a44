/*
 * Shows a soldier's full name in an info label and logs each update.
 */
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

public class SoldierInfoWindow : MonoBehaviour
{
	[SerializeField]
	protected UILabel soldierInfoLabel;

	public void UpdateWindow(AbstractSoldierData soldierData)
	{
        // Checks the argument before the name is read for logging and for the label.
        AssertUtils.NotNull(soldierData, "soldierData");

		Logger.Log(string.Format("Setting soldier to info window, soldier name: {0}", soldierData.FullName), "UI", 2);

        UpdateLabels(soldierData);
	}

    private void UpdateLabels(AbstractSoldierData soldierData)
    {
        soldierInfoLabel.text = string.Format("{0}", soldierData.FullName);
    }
}
