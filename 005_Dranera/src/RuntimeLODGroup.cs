/*
 * Gives a soldier object an LOD group at runtime and rebuilds its levels each time the soldier's
 * slots change. The first level holds the child skinned meshes, and the second, at 0.8, holds no
 * renderers.
 */
using System.Collections.Generic;
using UnityEngine;

public class RuntimeLODGroup : MonoBehaviour
{
	private SoldierSlotsController soldierSlotsController;

	private LODGroup lodGroup;

	private List<SkinnedMeshRenderer> renderers;

	private void Awake()
	{
		// The object must carry a SoldierSlotsController, because the subscription below calls it
		// without a null check.
		soldierSlotsController = base.gameObject.GetComponent<SoldierSlotsController>();
		lodGroup = base.gameObject.AddComponent<LODGroup>();
		renderers = new List<SkinnedMeshRenderer>();
		// The renderer list is still empty here, so the first level has no renderers until
		// SlotsUpdated fills it.
		lodGroup.SetLODS(new LOD[2]
		{
			new LOD(1f, renderers.ToArray()),
			new LOD(0.8f, new Renderer[0])
		});
		soldierSlotsController.SlotsUpdated += SoldierSlotsController_SlotsUpdated;
	}

	private void SoldierSlotsController_SlotsUpdated()
	{
		// Collects every child SkinnedMeshRenderer again, so meshes swapped in by the slot change
		// are included.
		renderers = new List<SkinnedMeshRenderer>(GetComponentsInChildren<SkinnedMeshRenderer>());
		lodGroup.SetLODS(new LOD[2]
		{
			new LOD(1f, renderers.ToArray()),
			new LOD(0.8f, new Renderer[0])
		});
	}
}
