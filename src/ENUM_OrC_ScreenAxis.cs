/// <summary>
/// The screen side a percentual position in opC_OrC_Position is taken from.
/// </summary>
public enum ENUM_OrC_ScreenAxis { Current, Longest, Shortest }
