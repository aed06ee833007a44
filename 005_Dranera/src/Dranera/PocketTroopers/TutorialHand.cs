using System.Collections;
using UnityEngine;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// The hand that shows the player where to tap or swipe. Flashing keeps it over the target;
    /// swiping moves it from the start to the end pivot again and again until it is hidden.
    /// </summary>
    public class TutorialHand : MonoBehaviour, ITutorialHand
    {
        private const float SWIPE_TIME = 1f;

        public void ShowFlashing(GameObject target, Bounds? precalcBounds = null)
        {
            StopAllCoroutines();
            gameObject.SetActive(true);
            transform.position = precalcBounds.HasValue ? precalcBounds.Value.center : target.transform.position;
        }

        public void ShowSwiping(GameObject startPivot, GameObject endPivot)
        {
            StopAllCoroutines();
            gameObject.SetActive(true);
            StartCoroutine(Swipe(startPivot.transform, endPivot.transform));
        }

        public void Hide()
        {
            StopAllCoroutines();
            gameObject.SetActive(false);
        }

        private IEnumerator Swipe(Transform start, Transform end)
        {
            while (true)
            {
                for (float elapsed = 0f; elapsed < SWIPE_TIME; elapsed += Time.deltaTime)
                {
                    transform.position = Vector3.Lerp(start.position, end.position, elapsed / SWIPE_TIME);
                    yield return null;
                }
            }
        }
    }
}
