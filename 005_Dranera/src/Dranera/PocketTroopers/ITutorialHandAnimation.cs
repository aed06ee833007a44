/*
 * Declares three IEnumerator methods, the form that Unity's StartCoroutine accepts.
 */
using System.Collections;

namespace Dranera.PocketTroopers
{
    public interface ITutorialHandAnimation
    {
        IEnumerator AppearingCoroutine();

        IEnumerator DisappearingCoroutine();

        IEnumerator TappingCoroutine();
    }
}
