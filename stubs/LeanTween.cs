// Stand-in for the LeanTween tween library, which no registry serves: a small working replacement with
// only the calls the game makes. Tweens move their object over the stand-in engine's frames, then run
// their onComplete; a tween of a destroyed object stops.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack }

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal bool onlyY, started;
    internal float time, delay, passed;
    internal LeanTweenType ease;
    internal Action onComplete;

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    // Moves on by one frame; true once the tween is over.
    internal bool Step()
    {
        if (target.destroyed)
            return true;
        passed += Time.deltaTime;
        if (passed < delay)
            return false;
        Transform t = target.transform;
        if (!started)
        {
            started = true;
            from = t.position;
        }
        float r = Math.Min(1, (passed - delay) / time), k = r;
        if (ease == LeanTweenType.easeOutBack)
            k = (r - 1) * (r - 1) * (2.70158f * (r - 1) + 1.70158f) + 1;
        t.position = new Vector3(onlyY ? t.position.x : from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k,
            onlyY ? t.position.z : from.z + (to.z - from.z) * k);
        if (r < 1)
            return false;
        if (onComplete != null)
            onComplete();
        return true;
    }
}

public class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LeanTween()
    {
        PlayerLoop.afterUpdate += () =>
        {
            foreach (LTDescr tween in tweens.ToArray())
                if (tween.Step())
                    tweens.Remove(tween);
        };
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        LTDescr tween = new LTDescr { target = gameObject, to = to, time = time };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        LTDescr tween = move(gameObject, new Vector3(0, to, 0), time);
        tween.onlyY = true;
        return tween;
    }
}
