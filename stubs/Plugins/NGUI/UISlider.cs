// Stand-in for the NGUI plugin: a slider, a progress bar the player can drag.
public class UISlider : UIProgressBar
{
}
