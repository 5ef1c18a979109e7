// Small working replacement for the HOTween tweening plug-in: tweens a public Vector3 or Color
// property or field of any object over the engine stand-in's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {

	public enum EaseType { Linear, EaseOutExpo, EaseOutElastic }

	public enum LoopType { YoyoInverse }

	public enum PathType { Linear }

	public class TweenParms {
		internal List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal EaseType ease = EaseType.Linear;
		internal int loops = 1;

		public TweenParms Prop (string name, object value) {
			props.Add(new KeyValuePair<string, object>(name, value));
			return this;
		}

		public TweenParms Ease (EaseType easeType) {
			ease = easeType;
			return this;
		}

		// Only back-and-forth loops are used; -1 loops for ever.
		public TweenParms Loops (int count, LoopType type) {
			// The LoopType is ignored here and every second loop plays backward, whereas HOTween
			// also offers loops that restart.
			loops = count;
			return this;
		}
	}

	public static class HOTween {

		class Tween {
			public object target;
			public string name;
			public Func<object> get;
			public Action<object> set;
			public object from, to;
			public float duration, elapsed;
			public TweenParms parms;
		}

		static List<Tween> tweens = new List<Tween>();

		public static void To (object target, float duration, TweenParms parms) {
			foreach(KeyValuePair<string, object> prop in parms.props) {
				Tween t = new Tween { target = target, name = prop.Key, to = prop.Value, duration = duration, parms = parms };
				MemberInfo member = target.GetType().GetMember(prop.Key)[0];
				if(member is PropertyInfo p) {
					t.get = () => p.GetValue(target);
					t.set = v => p.SetValue(target, v);
				} else {
					FieldInfo f = (FieldInfo)member;
					t.get = () => f.GetValue(target);
					t.set = v => f.SetValue(target, v);
				}
				t.from = t.get();
				// A newer tween of the same property takes over from the older one.
				tweens.RemoveAll(o => o.target == target && o.name == prop.Key);
				tweens.Add(t);
			}
		}

		// Stops the target's tweens where they stand.
		public static void Kill (object target) {
			tweens.RemoveAll(t => t.target == target);
		}

		internal static void Update (float deltaTime) {
			tweens.RemoveAll(t => t.target is UnityEngine.Object o && !o);
			foreach(Tween t in tweens.ToList()) {
				t.elapsed += deltaTime;
				int loop = t.duration > 0 ? (int)(t.elapsed / t.duration) : 1;
				float time = t.duration > 0 ? t.elapsed / t.duration - loop : 0;
				bool done = t.parms.loops >= 0 && loop >= t.parms.loops;
				if(done)
					time = t.parms.loops % 2 == 0 ? 0 : 1;
				else if(loop % 2 == 1)
					time = 1 - time;
				t.set(Value(t, Eased(t.parms.ease, time)));
				if(done)
					tweens.Remove(t);
			}
		}

		static float Eased (EaseType ease, float t) {
			if(ease == EaseType.Linear || t <= 0 || t >= 1)
				return t;
			if(ease == EaseType.EaseOutExpo)
				return 1 - (float)Math.Pow(2, -10 * t);
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3)) + 1;
		}

		static object Value (Tween t, float e) {
			if(t.to is Plugins.PlugVector3Path path) {
				Vector3[] p = path.points;
				float along = e * (p.Length - 1);
				int i = Math.Min((int)along, p.Length - 2);
				return p[i] + (p[i + 1] - p[i]) * (along - i);
			}
			if(t.to is Color c) {
				Color a = (Color)t.from;
				return new Color(a.r + (c.r - a.r) * e, a.g + (c.g - a.g) * e, a.b + (c.b - a.b) * e, a.a + (c.a - a.a) * e);
			}
			Vector3 from = (Vector3)t.from;
			return from + ((Vector3)t.to - from) * e;
		}
	}
}

namespace Holoville.HOTween.Plugins {

	// Moves along the points in order.
	public class PlugVector3Path {
		internal Vector3[] points;

		/// <summary>
		/// pathType is ignored and the path is always straight lines between the points, whereas
		/// HOTween can also follow curved paths.
		/// </summary>
		public PlugVector3Path (Vector3[] points, PathType pathType) {
			this.points = points;
		}
	}
}
