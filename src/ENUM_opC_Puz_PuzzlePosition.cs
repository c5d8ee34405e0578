/// <summary>
/// Where opC_Puz_Handler places a board: MiddleOrCenter centres it on the handler.
/// </summary>
public enum ENUM_opC_Puz_PuzzlePosition { MiddleOrCenter }
