using UnityEngine;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// The camera a taunt is shown through.
    /// </summary>
    public class FadingCamera : MonoBehaviour
    {
    }
}
