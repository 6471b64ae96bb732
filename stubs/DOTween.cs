// Replaces DOTween (DG.Tweening): not DOTween, a small working replacement with only the members that the game's
// scripts call. Tweens advance with the engine's frames, on scaled time.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float delay, duration, elapsed;
        internal bool started, killed;

        internal abstract void Begin();
        internal abstract void Apply(float t);

        // true once the tween has ended
        internal bool Step(float dt)
        {
            if (killed) return true;
            if (delay > 0)
            {
                delay -= dt;
                return false;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed += dt;
            Apply(duration <= 0 ? 1 : Mathf.Clamp(elapsed / duration, 0, 1));
            return elapsed >= duration;
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tween DOFade(this Text target, float endValue, float duration)
        {
            var end = target.color;
            end.a = endValue;
            return DOTweenComponent.Play(new ColorTweener(target, end, new ColorOptions { alphaOnly = true }) { duration = duration });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }
    }

    // moves its object through the waypoints (world positions) over the duration once played
    public class DOTweenPath : MonoBehaviour
    {
        public float duration = 1;
        public List<Vector3> wps = new List<Vector3>();
        Tween tween;

        // starts the path from where the object stands
        public void DORestart(bool includeDelay)
        {
            DOKill();
            tween = DOTweenComponent.Play(new PathTweener(transform, wps) { duration = duration });
        }

        public void DOPlay()
        {
            if (tween == null) DORestart(true);
        }

        public void DOKill()
        {
            if (tween != null) tween.killed = true;
            tween = null;
        }
    }
}

namespace DG.Tweening.Core
{
    // runs the tweens each frame
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static T Play<T>(T tween) where T : Tween
        {
            // Here a tween of zero or negative duration jumps to its end value at once and is
            // never queued, so a delay set on it afterwards does nothing. DOTween instead starts
            // every tween, zero-length ones too, on a later update and waits out its delay.
            if (tween.duration <= 0)
            {
                tween.Step(0);
                return tween;
            }
            if (instance == null) instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            instance.tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (var tween in tweens.ToArray())
                if (tween.Step(Time.deltaTime)) tweens.Remove(tween);
        }
    }
}

namespace DG.Tweening.Plugins
{
    public class ColorTweener : Tween
    {
        readonly Graphic target;
        readonly Color end;
        readonly ColorOptions options;
        Color start;

        public ColorTweener(Graphic target, Color end, ColorOptions options)
        {
            this.target = target;
            this.end = end;
            this.options = options;
        }

        // from the colour the target has when the tween starts
        internal override void Begin() => start = target.color;

        internal override void Apply(float t)
        {
            var c = options.alphaOnly ? target.color : new Color(start.r + (end.r - start.r) * t, start.g + (end.g - start.g) * t, start.b + (end.b - start.b) * t);
            c.a = start.a + (end.a - start.a) * t;
            target.color = c;
        }
    }

    public class PathTweener : Tween
    {
        readonly Transform target;
        readonly List<Vector3> waypoints;
        Path path;

        public PathTweener(Transform target, List<Vector3> waypoints)
        {
            this.target = target;
            this.waypoints = waypoints;
        }

        internal override void Begin() => path = new Path(target.position, waypoints);
        internal override void Apply(float t) => target.position = path.GetPoint(t);
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    // straight segments from a start through the waypoints
    public class Path
    {
        readonly List<Vector3> points = new List<Vector3>();
        readonly float length;

        public Path(Vector3 start, IEnumerable<Vector3> waypoints)
        {
            points.Add(start);
            points.AddRange(waypoints);
            for (int i = 1; i < points.Count; i++) length += (points[i] - points[i - 1]).magnitude;
        }

        // the point at a share of the path's length
        public Vector3 GetPoint(float perc)
        {
            float left = perc * length;
            for (int i = 1; i < points.Count; i++)
            {
                float segment = (points[i] - points[i - 1]).magnitude;
                if (left <= segment && segment > 0) return points[i - 1] + (points[i] - points[i - 1]) * (left / segment);
                left -= segment;
            }
            return points[points.Count - 1];
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct ColorOptions
    {
        public bool alphaOnly;
    }
}
