using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one effect object of each effect type on a soldier. The first request loads the prefab
/// "Effects/&lt;EffectType&gt;" and places the copy at the soldier's root.
/// </summary>
public class EffectObjectCache
{
    private readonly Transform root;

    private readonly Dictionary<EffectType, VisualEffectObject> effects = new Dictionary<EffectType, VisualEffectObject>();

    public EffectObjectCache(Transform root)
    {
        this.root = root;
    }

    public VisualEffectObject GetVisualEffect(EffectType effectType)
    {
        VisualEffectObject effect;
        if (!effects.TryGetValue(effectType, out effect))
        {
            var prefab = (GameObject)Resources.Load("Effects/" + effectType);
            var effectGameObject = (GameObject)Object.Instantiate(prefab);
            effect = effectGameObject.GetComponent<VisualEffectObject>();
            if (effect == null)
            {
                effect = effectGameObject.AddComponent<VisualEffectObject>();
            }

            effects.Add(effectType, effect);
        }

        Transform effectTransform = effect.transform;
        effectTransform.parent = root;
        effectTransform.localPosition = Vector3.zero;
        effectTransform.localRotation = Quaternion.identity;
        return effect;
    }
}
