/*
 * Tints the note's sprite, flies it 3 units up over 0.8 s, and then returns it to the pool.
 */
using DG.Tweening;
using UnityEngine;

public class FlyingNote : MonoBehaviour
{
    const float FLIGHT_HEIGHT = 3;
    const float FLIGHT_SECONDS = .8f;

    public void Init(Color color, int note)
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().color = color;
        transform.DOMove(transform.position + new Vector3(0, FLIGHT_HEIGHT), FLIGHT_SECONDS).OnComplete(() => IxnenexPoolManager.Return(gameObject));
    }
}
