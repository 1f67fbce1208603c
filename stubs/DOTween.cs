// Stand-in for DOTween: DOScale tweens a transform's scale evenly over the given time and calls
// OnComplete at its end; all tweens advance once a frame through one hidden behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public class Tweener
{
    internal Transform target;
    internal Vector3 from, to;
    internal float duration, elapsed;
    internal Action onComplete;

    public Tweener OnComplete(Action action)
    {
        onComplete = action;
        return this;
    }
}

public static class ShortcutExtensions
{
    public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
    {
        Tweener tween = new Tweener { target = target, from = target.localScale, to = endValue, duration = duration };
        DOTweenComponent.Current().tweens.Add(tween);
        return tween;
    }
}

class DOTweenComponent : MonoBehaviour
{
    static DOTweenComponent current;
    internal List<Tweener> tweens = new List<Tweener>();

    internal static DOTweenComponent Current()
    {
        if (current == null || !current.gameObject.activeInHierarchy)
        {
            current = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
        }
        return current;
    }

    void Update()
    {
        foreach (Tweener tween in tweens.ToArray())
        {
            tween.elapsed += Time.deltaTime;
            float t = Math.Min(1f, tween.elapsed / tween.duration);
            tween.target.localScale = tween.from + (tween.to - tween.from) * t;
            if (t < 1f) continue;
            tweens.Remove(tween);
            tween.onComplete?.Invoke();
        }
    }
}
