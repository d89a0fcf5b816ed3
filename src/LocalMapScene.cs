/*
 * Awake publishes the instance through a static field. Start tweens the ship to the origin over 2
 * s, and StopDockingAnimation kills that tween early.
 */
using DG.Tweening;
using UnityEngine;

public class LocalMapScene : MonoBehaviour
{
    public static LocalMapScene instance;

    public Transform ship;

    const float DOCKING_SECONDS = 2;

    Tween dockingAnimation;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        dockingAnimation = ship.DOMove(Vector3.zero, DOCKING_SECONDS);
    }

    public void StopDockingAnimation()
    {
        dockingAnimation.Kill();
    }
}
