/*
 * Adds a second prefab at a soldier's feet to the base visual effect. ShowFX plays the base
 * effect, waits delay seconds, then loads the ReflectDamageAdditional prefab and parents it under
 * the target's foot bone at zero offset. The extra object is destroyed after Duration, and HideFX
 * runs at that point; HideFX also destroys the extra object if it is still present.
 */
using System.Collections;
using UnityEngine;

public class ReflectDamageEffectObject : VisualEffectObject
{
    [SerializeField]
    private float delay;
    private GameObject additionalEffect;

    public void ShowFX(BattleSoldierView targetPosition)
    {
        ShowFX();
        StartCoroutine(StartFXShowingWithDelay(targetPosition));
    }

    public void HideFX()
    {
        base.HideFX();

        if (additionalEffect)
        {
            DestroyObject(additionalEffect);
        }
    }

    private IEnumerator StartFXShowingWithDelay(BattleSoldierView targetPosition)
    {
        yield return new WaitForSeconds(delay);
        
        string assetPath = "Effects/" + EffectType.ReflectDamage + "Additional"; 
        IResourceHelper resourceHelper = new ResourcesHelper();
        GameObject resource = resourceHelper.LoadPrefab(assetPath);
        
        // The lookup by clone name allows one extra effect per soldier. When one already exists,
        // this call adds nothing and schedules no HideFX.
        if (!targetPosition.Avatar.FootsBone.FindChild(EffectType.ReflectDamage + "Additional(Clone)"))
        {
            additionalEffect = (Instantiate(resource)) as GameObject;
            additionalEffect.transform.parent = targetPosition.Avatar.FootsBone;
            additionalEffect.transform.localPosition = Vector3.zero;
            additionalEffect.transform.localRotation = Quaternion.identity;

            Destroy(additionalEffect.gameObject, Duration);

            yield return new WaitForSeconds(Duration);

            HideFX();
        }
    }
}
