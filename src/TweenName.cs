/// <summary>
/// The easing curves TweeningFunction.EaseFloat knows.
/// </summary>
public enum TweenName { Linear, EaseInQuad, EaseOutQuad, EaseInOutQuad }
