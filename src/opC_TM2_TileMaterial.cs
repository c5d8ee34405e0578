/*
 * The tile map handler calls setTile for each tile it draws. The tile takes its tileset's atlas
 * material, and the texture scale and offset are set so the renderer shows only one tile's cell.
 * The transform is then scaled so that cell appears at its pixel size in world units.
 */
using UnityEngine;
[System.Serializable]
public class opC_TM2_TileMaterial : MonoBehaviour{		
	//! Set the material for this tile
	public bool SetMaterial;
	//! Set the offset(topleft onward) for this tile so it follows the tile set material pattern.		
	public bool SetOffset;
	public opC_TM2_TileMaterial()
	{
		SetMaterial = true;
		SetOffset = true;		
	}
	public virtual void  setTile ( int TileIndex , CLASS_TM2_tileSet TileSet ,Material TileSetMaterial  )
	{
		//! Set the material of this tile
		if( SetMaterial ) {
			GetComponent<Renderer>().material = TileSetMaterial;
		}
		
		//! Set the offset of this specific tile
		if( SetOffset ) {
			// Reading Renderer.material gives this renderer its own material instance, so the
			// offset set here affects no other tile.
			Renderer TheRenderer = GetComponent<Renderer>();			
		    
			int PixelsPerUnit = opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;			        
			Vector2 TextureSize = new Vector2(TheRenderer.material.mainTexture.width,TheRenderer.material.mainTexture.height);
			int TilesWide = TileSet.tileCount.INTEGER_tilesWide;
			// The cell's column is TileIndex % TilesWide and its row comes from integer division.
			// Each step is the tile size plus spacing, starting from the start position. Example:
			// 16 px tiles, 1 px spacing, start at 0, 8 tiles wide, index 10 gives column 2 and row
			// 1, which is pixel (34, 17).
			Vector2 PixelPosition = new Vector2((TileSet.tilePixelSize.INTEGER_width + TileSet.pixelSpaceBetweenTiles.INTEGER_x) * (TileIndex % TilesWide) + TileSet.pixelStartPosition.INTEGER_x,                        (TileSet.tilePixelSize.INTEGER_height + TileSet.pixelSpaceBetweenTiles.INTEGER_y) * (Mathf.Floor(TileIndex / TilesWide)) + TileSet.pixelStartPosition.INTEGER_y);
			Vector2 TileSize = new Vector2(TileSet.tilePixelSize.INTEGER_width,TileSet.tilePixelSize.INTEGER_height);
		    
			Vector2 TextureSizeInUnits = new Vector2(TextureSize.x / PixelsPerUnit,TextureSize.y / PixelsPerUnit);
			Vector2 TheOffset = new Vector2(0,0);
			TheOffset.x = PixelPosition.x / TextureSize.x;
			// Pixel rows count down from the top, while texture offsets count up from the bottom.
			// With a 128 px texture, the row at 17 gives (128 - 17 - 16) / 128 = 95/128.
			TheOffset.y = (TextureSize.y - PixelPosition.y - TileSize.y) / TextureSize.y;
		    
			Vector2 TheScale = Vector2.zero;
			TheScale.x = TileSize.x / TextureSize.x;
			TheScale.y = TileSize.y / TextureSize.y;	
		    
			TheRenderer.material.mainTextureScale = TheScale;			
			TheRenderer.material.SetTextureOffset("_MainTex",TheOffset);			
		    
			// This works out to the tile size divided by PixelsPerUnit, so a 16 px tile at 16
			// pixels per unit is 1 unit wide.
			transform.localScale = new Vector3(TheScale.x * TextureSizeInUnits.x,TheScale.y * TextureSizeInUnits.y,1)  ;
		}
	}
}
