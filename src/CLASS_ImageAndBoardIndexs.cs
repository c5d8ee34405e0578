

/*
 * Serializable holder of chosen image, board and background indices plus a puzzle position
 * setting.
 */
#pragma warning disable 109


[System.Serializable]
public class CLASS_ImageAndBoardIndexs
{
    public int ImageIndex = 0;
    public int BoardIndex = 0;
    public int BackgroundIndex = 0;
    public ENUM_opC_Puz_PuzzlePosition PuzzlePosition = ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter;
}
