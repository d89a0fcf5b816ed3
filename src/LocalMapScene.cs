using DG.Tweening;
using UnityEngine;

public class LocalMapScene : MonoBehaviour
{
    public static LocalMapScene instance;

    public Transform ship;
    public Vector3 dockPosition;

    const float DOCKING_SECONDS = 2;

    Tween dockingAnimation;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        dockingAnimation = ship.DOMove(dockPosition, DOCKING_SECONDS);
    }

    public void StopDockingAnimation()
    {
        dockingAnimation.Kill();
    }
}
