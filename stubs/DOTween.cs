// Stand-in for DOTween (NuGet does not serve it): a small working replacement that the host drives.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public class Tween
{
    internal static readonly List<Tween> running = new List<Tween>();

    readonly Queue<(float duration, Action<float> apply)> steps = new Queue<(float, Action<float>)>();
    float elapsed;
    Action onComplete;

    internal Tween() => running.Add(this);

    internal Tween Over(float duration, Action<float> apply)
    {
        steps.Enqueue((duration, apply));
        return this;
    }

    public Tween AppendInterval(float interval) => Over(interval, progress => { });
    public Tween AppendCallback(Action callback) => Over(0, progress => callback());
    public void Kill() => running.Remove(this);

    public Tween OnComplete(Action action)
    {
        onComplete = action;
        return this;
    }

    internal void Update(float deltaTime)
    {
        for (elapsed += deltaTime; steps.Count > 0; elapsed -= steps.Dequeue().duration)
        {
            var (duration, apply) = steps.Peek();
            apply(elapsed < duration ? elapsed / duration : 1);
            if (elapsed < duration)
                return;
        }
        Kill();
        onComplete?.Invoke();
    }
}

public class Sequence : Tween
{
}

public static class DOTween
{
    public static Sequence Sequence() => new Sequence();
    public static int TotalPlayingTweens() => Tween.running.Count;

    public static void ManualUpdate(float deltaTime)
    {
        foreach (var tween in Tween.running.ToArray())
            if (Tween.running.Contains(tween))
                tween.Update(deltaTime);
    }
}

public static class ShortcutExtensions
{
    public static Tween DOMove(this Transform target, Vector3 endValue, float duration) => To(target.position, endValue, duration, value => target.position = value);
    public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) => To(target.anchoredPosition, endValue, duration, value => target.anchoredPosition = value);
    public static Tween DOFade(this AudioSource target, float endValue, float duration) => To(target.volume, endValue, duration, value => target.volume = value);

    /// <summary>
    /// Interpolates linearly, whereas DOTween's default ease is OutQuad, so positions midway
    /// through a tween differ from the library's.
    /// </summary>
    static Tween To(dynamic from, dynamic to, float duration, Action<dynamic> set) => new Tween().Over(duration, progress => set(from * (1 - progress) + to * progress));
}
