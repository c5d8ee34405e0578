/// <summary>
/// The screen formats A2dSettingsHandeler maps to 1, 2 or 3 pixels per point. Unity stores enum
/// fields as their index, so the order is kept (the misspelt Deafult2x included).
/// </summary>
public enum ScreenFormat { Default1x, iPhone3G, Deafult2x, iPhone4, iPhone5, iPhone6, Default3x, iPhone6Plus }
