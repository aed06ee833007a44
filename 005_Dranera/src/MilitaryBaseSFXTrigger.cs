/*
 * Plays military-base sounds through the persistent AudioController at this object's transform. It
 * plays either the serialized key, optionally once on Start, or a key passed by name.
 */
using System;
using UnityEngine;

public class MilitaryBaseSFXTrigger : MonoBehaviour
{
    [SerializeField]
    private AudioKeys.MilitaryBaseSFX sfxKey;

    [SerializeField]
    private bool playOnStart;

    private void Start()
    {
        if (this.playOnStart)
        {
            this.PlaySFX();
        }
    }

    public void PlaySFX()
    {
        PersistentGenericSingleton<AudioController>.Instance.PlayMilitaryBaseSfx(this.sfxKey, this.transform);
    }

    public void PlaySFXWithKey(string key)
    {
        // Enum.Parse is case-sensitive and throws if the string names no MilitaryBaseSFX value.
        AudioKeys.MilitaryBaseSFX soundKey = (AudioKeys.MilitaryBaseSFX)Enum.Parse(typeof(AudioKeys.MilitaryBaseSFX), key);
        PersistentGenericSingleton<AudioController>.Instance.PlayMilitaryBaseSfx(soundKey, this.transform);
    }
}
