/// <summary>
/// How opC_TM2_FollowPositionInPixels turns a pixel position into whole pixels.
/// </summary>
public enum ENUM_TM2_ProcessFloat { Original, Round, Ceil, Floor }
