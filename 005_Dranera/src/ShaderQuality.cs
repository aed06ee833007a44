using UnityEngine;

/// <summary>
/// Attaching in on the camera allows you to switch between NGUI's built-in shaders in real-time.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Examples/Shader Quality")]
public class ShaderQuality : MonoBehaviour
{
	int mCurrent = 600;
	void Update ()
	{
		// Quality level 0 gives LOD 100 and level 2 gives 300; the global LOD is written only when
		// the level changes.
		int value = (QualitySettings.GetQualityLevel() + 1) * 100;
		if (mCurrent != value)
		{
			mCurrent = value;
			Shader.globalMaximumLOD = mCurrent;
		}
	}
}
