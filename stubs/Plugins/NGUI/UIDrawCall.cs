// Stand-in for the NGUI plugin: the draw call, of which the client only names the panel clipping kind.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None
    }
}
