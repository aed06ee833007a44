/*
 * Plays a military-base sound at random intervals. After each play it draws a new wait between
 * minPeriod and maxPeriod and measures that wait from the moment of playing. Setting IsActive to
 * false pauses playback without resetting the timer.
 */
using System;
using UnityEngine;

public class MilitaryBasePeriodicalSFXTrigger : MonoBehaviour
{
    [SerializeField]
    private AudioKeys.MilitaryBaseSFX sfxKey;

    [SerializeField]
    private float minPeriod = 2f;

    [SerializeField]
    private float maxPeriod = 20f;

    [SerializeField]
    private bool isActive = true;

    private float lastTimeTriggered;

    private float nextRandomDelta;

    public bool IsActive
    {
        get
        {
            return this.isActive;
        }

        set
        {
            this.isActive = value;
        }
    }

    private void Start()
    {
        this.lastTimeTriggered = Time.time;
        // With the defaults, the first sound comes 2 to 20 seconds after Start.
        this.nextRandomDelta = UnityEngine.Random.Range(this.minPeriod, this.maxPeriod);
    }

    private void Update()
    {
        // The timer keeps running while the trigger is inactive, so a sound can play on the first
        // active frame if the drawn wait has already passed.
        if (this.isActive && Time.time - this.lastTimeTriggered > this.nextRandomDelta)
        {
            this.lastTimeTriggered = Time.time;
            this.nextRandomDelta = UnityEngine.Random.Range(this.minPeriod, this.maxPeriod);
            PersistentGenericSingleton<AudioController>.Instance.PlayMilitaryBaseSfx(this.sfxKey, this.transform);
        }
    }
}
