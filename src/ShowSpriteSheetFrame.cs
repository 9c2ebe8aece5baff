/// <summary>
/// Maps a frame index to a texture window in a grid sprite sheet, reading rows from the top. With
/// 4×2 tiles, index 5 gives column 1 and row 1, so the scale is (0.25, 0.5) and the offset is
/// (0.25, 0).
/// </summary>
public class ShowSpriteSheetFrame : UnityEngine.MonoBehaviour {

	
	public ShowSpriteSheetFrame() 
	{
					
	}
	
	public void ShowFrame(UnityEngine.GameObject go, 
	                      int index, 
	                      int uvAnimationTileX, 
	                      int uvAnimationTileY)
	{

		UnityEngine.Vector2 newSize = new UnityEngine.Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		float u = (index % uvAnimationTileX);
		float v = (index / uvAnimationTileX);
		UnityEngine.Vector2 newOffset = new UnityEngine.Vector2(u * newSize.x, 1.0f - newSize.y - v * newSize.y);

		go.GetComponent<UnityEngine.Renderer>().material.SetTextureOffset("_MainTex", newOffset);
		go.GetComponent<UnityEngine.Renderer>().material.SetTextureScale("_MainTex", newSize);

	}
	
}
