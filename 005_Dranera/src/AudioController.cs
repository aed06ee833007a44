using UnityEngine;

/// <summary>
/// Plays the game's sounds. There is no sound output here; each sound asked for is logged with the
/// place it comes from.
/// </summary>
public class AudioController : PersistentGenericSingleton<AudioController>
{
    public void PlayUISfx(AudioKeys.UISfx sfx)
    {
        Play(sfx.ToString(), null);
    }

    public void PlayBattleSfx(string sfx, Transform source)
    {
        Play(sfx, source);
    }

    public void PlayMilitaryBaseSfx(AudioKeys.MilitaryBaseSFX sfx, Transform source)
    {
        Play(sfx.ToString(), source);
    }

    private void Play(string sfx, Transform source)
    {
        Logger.Log(string.Format("Play sound {0}{1}", sfx, source != null ? " at " + source.name : string.Empty), "AUDIO", 1);
    }
}
