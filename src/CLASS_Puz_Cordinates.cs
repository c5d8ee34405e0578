/*
 * Serializable named image size plus an array of CLASS_Puz_Piece entries.
 */
using UnityEngine;


#pragma warning disable 109


[System.Serializable]
public class CLASS_Puz_Cordinates
{
	public string STRING_name;

	public Vector2 VECTOR2_imageSize = new Vector2(0f, 0f);

	public CLASS_Puz_Piece[] pieces = null;
}
