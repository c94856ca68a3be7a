// LeanTween replacement: tweens computed frame by frame from Time.deltaTime, with delays, eases, callbacks and destroy-on-complete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
    public bool destroyOnComplete;

    internal GameObject gameObject;
    internal float time;
    internal Vector3 to;
    internal Func<Transform, Vector3> read;
    internal Action<Transform, Vector3> write;
    Vector3 from;
    float delay, passed;
    bool begun;
    Func<float, float> ease = t => t;
    Action onComplete;

    public LTDescr setEaseOutQuad() { ease = t => t * (2f - t); return this; }
    public LTDescr setEaseOutBounce() { ease = bounce; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setDestroyOnComplete(bool doesDestroy) { destroyOnComplete = doesDestroy; return this; }

    static float bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }

    // Advances one frame; true once the tween is over (finished, or its object destroyed).
    internal bool step(float deltaTime)
    {
        if (gameObject == null) return true;
        passed += deltaTime;
        if (passed < delay) return false;
        if (!begun)
        {
            from = read(gameObject.transform);
            begun = true;
        }
        float progress = time <= 0f ? 1f : Math.Min((passed - delay) / time, 1f);
        write(gameObject.transform, progress < 1f ? Vector3.Lerp(from, to, ease(progress)) : to);
        if (progress < 1f) return false;
        onComplete?.Invoke();
        if (destroyOnComplete) UnityEngine.Object.Destroy(gameObject);
        return true;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr add(GameObject gameObject, float time, Vector3 to, Func<Transform, Vector3> read, Action<Transform, Vector3> write)
    {
        var tween = new LTDescr { gameObject = gameObject, time = time, to = to, read = read, write = write };
        tweens.Add(tween);
        return tween;
    }

    static Vector3 with(Vector3 v, float? x = null, float? y = null, float? z = null)
    {
        return new Vector3(x ?? v.x, y ?? v.y, z ?? v.z);
    }

    // World position.
    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return add(gameObject, time, to, t => t.position, (t, v) => t.position = v);
    }

    // World position in x and y; z stays.
    public static LTDescr move(GameObject gameObject, Vector2 to, float time)
    {
        return add(gameObject, time, to, t => t.position, (t, v) => t.position = with(v, z: t.position.z));
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector2 to, float time)
    {
        return add(gameObject, time, to, t => t.localPosition, (t, v) => t.localPosition = with(v, z: t.localPosition.z));
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        return add(gameObject, time, new Vector3(to, 0f, 0f), t => new Vector3(t.position.x, 0f, 0f), (t, v) => t.position = with(t.position, x: v.x));
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        return add(gameObject, time, new Vector3(to, 0f, 0f), t => new Vector3(t.position.y, 0f, 0f), (t, v) => t.position = with(t.position, y: v.x));
    }

    // The local z angle in degrees, turning the short way round.
    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        return add(gameObject, time, new Vector3(to, 0f, 0f),
            t => new Vector3(to + ((t.localEulerAngles.z - to) % 360f + 540f) % 360f - 180f, 0f, 0f),
            (t, v) => t.localEulerAngles = with(t.localEulerAngles, z: v.x));
    }

    // Local scale in x and y; z stays.
    public static LTDescr scale(GameObject gameObject, Vector2 to, float time)
    {
        return add(gameObject, time, to, t => t.localScale, (t, v) => t.localScale = with(v, z: t.localScale.z));
    }

    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        return add(gameObject, time, new Vector3(to, 0f, 0f), t => new Vector3(t.localScale.x, 0f, 0f), (t, v) => t.localScale = with(t.localScale, x: v.x));
    }

    // The SpriteRenderer's colour alpha.
    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        return add(gameObject, time, new Vector3(to, 0f, 0f), t => new Vector3(t.GetComponent<SpriteRenderer>().color.a, 0f, 0f), (t, v) =>
        {
            SpriteRenderer renderer = t.GetComponent<SpriteRenderer>();
            Color color = renderer.color;
            color.a = v.x;
            renderer.color = color;
        });
    }

    // Tweens made during this frame's callbacks start next frame.
    internal static void update(float deltaTime)
    {
        foreach (LTDescr tween in tweens.ToList())
            if (tween.step(deltaTime)) tweens.Remove(tween);
    }

    internal static void dropAll() { tweens.Clear(); }
}
