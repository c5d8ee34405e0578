using System;
using UnityEngine;


/// <summary>
/// Easing curves in the usual form (time, start, change, duration). Time is held within
/// 0..Duration, so at or past the duration the curve gives Start + Change.
/// </summary>
[Serializable]
public class TweeningFunction : MonoBehaviour
{
	public static float EaseFloat(TweenName TheTween, float TheTime, float Start, float Change, float Duration) {
		var T = (Mathf.Clamp(TheTime, 0, Duration) / Duration);
		switch (TheTween) {
			case TweenName.EaseInQuad:
				return ((Change * T) * T) + Start;
			case TweenName.EaseOutQuad:
				return ((-Change * T) * (T - 2)) + Start;
			case TweenName.EaseInOutQuad:
				T = (T * 2);
				if (T < 1) {
					return (((Change / 2) * T) * T) + Start;
				}
				T = (T - 1);
				return ((-Change / 2) * ((T * (T - 2)) - 1)) + Start;
			default:
				return (Change * T) + Start;
		}
	}
	
}
