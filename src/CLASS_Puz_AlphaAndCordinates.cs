/*
 * Serializable pair of one texture and one JSON text asset.
 */
using UnityEngine;


#pragma warning disable 109


[System.Serializable]
public class CLASS_Puz_AlphaAndCordinates
{
	public Texture TheAlpha = null;
	public TextAsset TheJson = null;
}
