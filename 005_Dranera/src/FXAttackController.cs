/*
 * Plays an attack effect by restarting a particle system and switching on a light, then switching
 * the light off after lightFxDuration seconds. In autonomous mode, Start subscribes to the
 * Attacking event of a MecanimAnimLibrary component on the same object. Otherwise, callers trigger
 * the effect through PlayAttackFX.
 */
using UnityEngine;

public class FXAttackController : MonoBehaviour {

    [SerializeField]
    protected ParticleSystem mainParticleSystem;
    [SerializeField]
    protected Light lightSource;
    [SerializeField]
    protected bool autoPlayOnAttack = true;
    [SerializeField]
    protected float lightFxDuration = 0.5f;

	// Use this for initialization
	protected void Start () {

        HideLight();
        if (autoPlayOnAttack)
        {
            // Needs a MecanimAnimLibrary on the same GameObject, used through its IAttackEvents
            // interface.
            IAttackEvents ae = this.GetComponent<MecanimAnimLibrary>();
            ae.Attacking += AttackEvents_Attacking;
        }
	}

    /// <summary>
    /// FX controller was setup to be autonomous. Calling this method would result in an error
    /// </summary>
    public void PlayAttackFX()
    {
        if (autoPlayOnAttack)
        {
            Logger.LogError("FXAttackController is set to autonomous. Can't call PlayAttackFX method");
            return;
        }

        ShowFX();
        HideLight(lightFxDuration);
    }

    #region event handlers

    private void AttackEvents_Attacking()
    {
        ShowFX();
        HideLight(lightFxDuration);
    }
    #endregion


    #region helpers

    private void ShowFX()
    {
        if (mainParticleSystem != null)
        {
            // Deactivating and reactivating makes an effect still running from a previous attack
            // start over.
            mainParticleSystem.gameObject.SetActive(false);
            mainParticleSystem.gameObject.SetActive(true);
            mainParticleSystem.Play();
        }
        if (lightSource != null)
        {
            lightSource.gameObject.SetActive(true);
        }
    }

    private void HideLight(float delay)
    {
        // Invoke calls the parameterless HideLight by name after delay seconds. Each attack queues
        // its own call, so an earlier call can switch off the light of a later attack early.
        Invoke("HideLight", delay);
    }

    private void HideLight()
    {
        if (lightSource != null)
        {
            lightSource.gameObject.SetActive(false);
        }
    }
    #endregion
}
