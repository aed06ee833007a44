// Stand-in for the NGUI plugin: a button component; the client only switches it on and off.
public class UIButton : UIWidgetContainer
{
}
