using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An opened chest with its reward plates laid on the plate pivots; AllPlatesOpened is raised when
/// the player has opened every plate.
/// </summary>
public class ChestView : MonoBehaviour
{
    [SerializeField]
    private Transform[] platePivots;

    /// <summary>
    /// One chest model per chest type, in the order of the types.
    /// </summary>
    [SerializeField]
    private GameObject[] chestModels;

    private int closedPlatesCount;

    public event Action AllPlatesOpened;

    public void Initialize(List<ChestPlateView> plates, ChestType chestType)
    {
        for (int i = 0; i < chestModels.Length; i++)
        {
            chestModels[i].SetActive(i == (int)chestType);
        }

        closedPlatesCount = plates.Count;
        for (int i = 0; i < plates.Count; i++)
        {
            Transform plateTransform = plates[i].transform;
            plateTransform.parent = platePivots[i];
            plateTransform.localPosition = Vector3.zero;
            plates[i].Opened += Plate_Opened;
        }
    }

    private void Plate_Opened()
    {
        closedPlatesCount--;
        if (closedPlatesCount == 0 && AllPlatesOpened != null)
        {
            AllPlatesOpened();
        }
    }
}
