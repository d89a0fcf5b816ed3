/*
 * Slides a menu's RectTransform between anchored positions with a tween, then calls the given
 * callback. Opening activates the overlay or the menu before the slide. Closing deactivates one of
 * them after the slide. When animate is false, the tween has zero duration.
 */
using DG.Tweening;
using UnityEngine;

public static class MenuManager
{
    public delegate void OnActionCallback();

    const float OPEN_SECONDS = .33f;

    public static void OpenWithOverlay(GameObject overlay, GameObject menuObject, GamepadMultiRowMenu menu, Vector2 from, OnActionCallback onOpened, Vector2 to, bool useOverlay, bool animate)
    {
        (useOverlay ? overlay : menuObject).SetActive(true);
        var rect = menuObject.transform as RectTransform;
        rect.anchoredPosition = from;
        rect.DOAnchorPos(to, animate ? OPEN_SECONDS : 0).OnComplete(() => onOpened());
    }

    public static void CloseWithOverlay(GameObject overlay, GameObject menuObject, GamepadMultiRowMenu menu, Vector2 to, OnActionCallback onClosed, float seconds, bool useOverlay, bool animate)
    {
        (menuObject.transform as RectTransform).DOAnchorPos(to, animate ? seconds : 0).OnComplete(() =>
        {
            (useOverlay ? overlay : menuObject).SetActive(false);
            onClosed();
        });
    }
}
