/*
 * Slides a card's local position toward a target by at most speed units each frame, stopping
 * within 0.01 units. Assigning the Vector2 result sets local z to 0.
 */
using UnityEngine;
using System.Collections;

public class CardTweenScript : MonoBehaviour {

    public void TweenBegin(Vector2 targetPosition, float speed)
    {
        StartCoroutine(StartTween(targetPosition, speed));
    }

    IEnumerator StartTween(Vector2 targetPosition, float speed)
    {
        while (Vector3.Distance(transform.localPosition, targetPosition) >= 0.01)
        {
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, targetPosition, speed);
            yield return null;
        }
    }
}
