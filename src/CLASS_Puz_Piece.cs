

/*
 * Serializable entry linking a piece id string to its position data.
 */
#pragma warning disable 109


[System.Serializable]
public class CLASS_Puz_Piece
{
	public string pieceId;
	public CLASS_Puz_PiecePosition piecePosition = null;
}
