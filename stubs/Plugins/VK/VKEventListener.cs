// Stand-in for the VK SDK: the listener of the SDK's native callbacks, which VKManager handles here itself.
public class VKEventListener
{
}
