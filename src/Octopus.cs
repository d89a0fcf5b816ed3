/*
 * Strikes with the tentacle picked by the try index: it moves 5 units down over 0.3 s, goes back
 * to where it started, and then onDone is called.
 */
using DG.Tweening;
using UnityEngine;

public class Octopus : MonoBehaviour
{
    public Transform[] tentacles;

    const float STRIKE_DEPTH = 5;
    const float STRIKE_SECONDS = .3f;

    public void Attack(int tryIndex, Util.VoidCallback onDone)
    {
        var tentacle = tentacles[tryIndex];
        var rest = tentacle.position;
        tentacle.DOMove(rest + new Vector3(0, -STRIKE_DEPTH), STRIKE_SECONDS).OnComplete(() => tentacle.DOMove(rest, STRIKE_SECONDS).OnComplete(() => onDone()));
    }
}
