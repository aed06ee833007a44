/*
 * Each frame, tints a sprite by the progress bar's value by blending through a color array, while
 * keeping the sprite's own alpha.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to interpolate between 3 colors depending on the slider's value.
/// </summary>

[RequireComponent(typeof(UIProgressBar))]
[AddComponentMenu("NGUI/Examples/Slider Colors")]
public class UISliderColors : MonoBehaviour
{
	public UISprite sprite;
	public Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };

	UIProgressBar mBar;

	void Start ()
	{
		mBar = GetComponent<UIProgressBar>();
		Update();
	}

	void Update ()
	{
		if (sprite == null || colors.Length == 0) return;
		float val = mBar.value;
		// Maps the value onto color indices: with 3 colors, a value of 0.75 gives 1.5, so floor is
		// 1 and colors 1 and 2 are blended halfway.
		val *= colors.Length - 1;
		int floor = Mathf.FloorToInt(val);

		Color c = colors[0];

		// A negative floor keeps colors[0]; a value of exactly 1 takes the last color.
		if (floor >= 0)
		{
			if (floor + 1 < colors.Length)
			{
				float diff = val - floor;
				c = Color.Lerp(colors[floor], colors[floor + 1], diff);
			}
			else if (floor < colors.Length) c = colors[floor];
			else c = colors[colors.Length - 1];
		}

		c.a = sprite.color.a;
		sprite.color = c;
	}
}
