using UnityEngine;

/// <summary>
/// The progress through the waves of a battle: one mark per wave, the marks of the waves up to the
/// current one lit.
/// </summary>
public class ProgressMultiwaveView : MonoBehaviour
{
    [SerializeField]
    private UISprite[] waveMarks;

    [SerializeField]
    private UILabel waveLabel;

    private int wavesCount;

    public void Initialize(int wavesCount, int currentWave)
    {
        this.wavesCount = wavesCount;
        for (int i = 0; i < waveMarks.Length; i++)
        {
            waveMarks[i].gameObject.SetActive(i < wavesCount);
        }

        SetCurrentWave(currentWave);
    }

    /// <summary>
    /// Waves are numbered from 1.
    /// </summary>
    public void SetCurrentWave(int currentWave)
    {
        waveLabel.text = string.Format("{0}/{1}", currentWave, wavesCount);
        for (int i = 0; i < waveMarks.Length; i++)
        {
            waveMarks[i].alpha = i < currentWave ? 1f : 0.5f;
        }
    }
}
