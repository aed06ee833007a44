using UnityEngine;

/// <summary>
/// Shows a soldier reaching a new level. The effect object is drawn on the given layer, so the
/// camera that shows the soldier shows it too.
/// </summary>
public class LevelUpEffect : Effect
{
    private readonly string layerName;

    private VisualEffectObject effectObject;

    public LevelUpEffect(AnimatedSoldier actor, string layerName)
        : base(actor)
    {
        this.layerName = layerName;
    }

    public override EffectType EffectType
    {
        get { return EffectType.LevelUp; }
    }

    public override void Apply()
    {
        base.Apply();
        Reset();
        effectObject.ShowFX();
        OnEffectApplied();
    }

    public override void Reset()
    {
        effectObject = Actor.EffectObjectCache.GetVisualEffect(EffectType);
        effectObject.gameObject.layer = LayerMask.NameToLayer(layerName);
    }
}
