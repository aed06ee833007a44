// Stand-in for the NGUI plugin: a scroll bar, a progress bar telling a scroll position.
public class UIScrollBar : UIProgressBar
{
}
