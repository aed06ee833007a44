/*
 * Finds the MonoBehaviours on this GameObject and its children that implement IGameInitComponent,
 * calls Initialize on each in Start, and reports ready once all of them say so.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameInitializer : MonoBehaviour
{
    private IEnumerable<IGameInitComponent> initComponents;

    public bool IsInitialized
    {
        get
        {
			// Before Start fills the list, readiness is false.
			if (this.initComponents == null)
				return false;
            // With no components found, All returns true, so the game counts as initialized at
            // once.
            return this.initComponents.All(component => component.IsInitialized);
        }
    }

    private void Start()
    {
        this.initComponents = this.GetInitComponents();
        foreach (IGameInitComponent initComponent in initComponents)
        {
            initComponent.Initialize();
        }
    }

    private IEnumerable<IGameInitComponent> GetInitComponents()
	{
		// By default this skips inactive children.
		MonoBehaviour[] componentsInChildren = this.GetComponentsInChildren<MonoBehaviour>();
        List<IGameInitComponent> components = new List<IGameInitComponent>();
        foreach (MonoBehaviour monoBehaviour in componentsInChildren)
        {
            if (monoBehaviour is IGameInitComponent)
            {
				components.Add((IGameInitComponent)monoBehaviour);
            }
        }

        return components;
    }
}
