// Stand-in for Holoville HOTween, outside code that can't be had here: tweens a Vector3 property of
// a target to a value over a duration, frame by frame, on an object of its own.
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		public static void To(object target, float duration, string property, object value)
		{
			Tweener tween = new GameObject("HOTween").AddComponent<Tweener>();
			tween.target = target;
			tween.property = target.GetType().GetProperty(property);
			tween.from = (Vector3)tween.property.GetValue(target);
			tween.to = (Vector3)value;
			tween.start = Time.time;
			tween.duration = duration;
		}
	}

	public class Tweener : MonoBehaviour
	{
		internal object target;
		internal PropertyInfo property;
		internal Vector3 from, to;
		internal float start, duration;

		void Update()
		{
			float t = (Time.time - start) / duration;
			property.SetValue(target, Vector3.Lerp(from, to, t));
			if (t >= 1) {
				Destroy(gameObject);
			}
		}
	}
}
