/*
 * Serializable edge values, size and a center vector for one piece's placement.
 */
using UnityEngine;


#pragma warning disable 109


[System.Serializable]
public class CLASS_Puz_PiecePosition
{
	public float left = 0f;
	public float top = 0f;
	public float right = 0f;
	public float bottom = 0f;
	public float width = 0f;
	public float height = 0f;

	public Vector2 center = new Vector2(0f, 0f);
}
