/*
 * Plays a sprite-sheet animation by moving and scaling the main texture's UVs over a grid of
 * uvAnimationTileX by uvAnimationTileY frames, indexed row by row from the top left. Update
 * advances a timer and waits for DelayStart to pass. It then computes a frame from the elapsed
 * time and framesPerSecond: forward, backward, looping, or bouncing in ping-pong mode. Between
 * passes it reuses DelayStart as the pause length, so that field changes while running.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour {
     public int uvAnimationTileX = 5;
     public int uvAnimationTileY = 6;
     public int framesPerSecond = 6;

     /// <summary>
     /// Only the first pass uses the Inspector value; in ping-pong and rewinding loops, DelayStart
     /// is later replaced by DelayMiddle or DelayEnd.
     /// </summary>
     public float DelayStart = 5.0f;
     public float DelayEnd;
	 public float DelayMiddle = 2.0f;

     public bool loop = true;
     public bool rewind = false;
     public bool PingPong = true;
    public bool stopAtLastFrame=true;

     private float initialTime;
     private int currentFrame;


     void Start(){
          if(!rewind){
               ShowFrame(0);}
          else{
               ShowFrame(uvAnimationTileX*uvAnimationTileY-1);
          }
          // Ping-pong takes over: it forces frame 0 and turns off rewind and loop, so those two
          // settings have no effect in this mode.
          if (PingPong){
			ShowFrame(0);
			rewind = false;
			loop = false;}
          initialTime = 0.0f;
     }
 
     void Update(){
          initialTime = initialTime + Time.deltaTime;
          // Until the delay has passed nothing is recomputed or shown, so the last frame drawn
          // stays on screen during each pause.
          if(initialTime>DelayStart){
          //PingPong
          if (PingPong)
		  {
               if(!rewind){
                    if(currentFrame >= uvAnimationTileX*uvAnimationTileY-1){
                         rewind = true;
                         DelayStart = DelayMiddle;
                         initialTime = 0.0f;
                    }
                    else{
                         // Example with 6 fps and DelayStart 5: at a timer of 6.5, the frame is
                         // (int)(1.5*6) = 9.
                         currentFrame = (int)((initialTime-DelayStart)*framesPerSecond);
                    }
               }
               else{
                    // Counts down from the last frame: with 30 frames and 0.5 s elapsed at 6 fps,
                    // the frame is 30-3-1 = 26. Below frame 1 it pauses for DelayEnd and turns
                    // forward again.
                    currentFrame = uvAnimationTileX*uvAnimationTileY-(int)((initialTime-DelayStart)*framesPerSecond)-1;
                    if(currentFrame < 1){
                         DelayStart = DelayEnd;
                         initialTime = 0.0f;
                         rewind = false;
                    }
               }
          }

                    
          //not ping-pong
          else{
               if(!rewind){
                    if (loop)
					{
						// The loop restarts only after the last frame and once DelayStart plus
						// DelayEnd have elapsed.
						if (currentFrame >= uvAnimationTileX*uvAnimationTileY-1 ) 
						{
							// At the last frame the sheet holds until the timer passes
							// DelayStart+DelayEnd. Resetting to frame 0 also restarts the start
							// delay, and frame 0 is drawn at once by the ShowFrame call below.
							if(initialTime > (DelayStart + DelayEnd)){
								initialTime = 0.0f;
								currentFrame = 0;
							}
						}
						else
						{
							currentFrame =(int)((initialTime-DelayStart)*framesPerSecond);
						}
					}
                    else{
                         currentFrame =(int)((initialTime-DelayStart)*framesPerSecond);
                         if(currentFrame > uvAnimationTileX*uvAnimationTileY-1 && stopAtLastFrame){
                              currentFrame = uvAnimationTileX*uvAnimationTileY-1;
                         }
                    }
               }
               else{
                    if (loop)
					{
						currentFrame = uvAnimationTileX*uvAnimationTileY-(int)((initialTime-DelayStart)*framesPerSecond)-1;
						// Rewinding loops restart from the last frame after DelayEnd; rewind stays
						// true, so the animation always runs backward.
						if(currentFrame < 1){
							initialTime = 0.0f;
							DelayStart = DelayEnd;
						}
					}
                    else{
                         currentFrame =uvAnimationTileX*uvAnimationTileY-(int)((initialTime-DelayStart)*framesPerSecond)-1;
                         if(currentFrame < 1){
                              // A non-looping rewind comes to rest on frame 1.
                              currentFrame = 1;
                         }
                         
                    }
               }
          }
 
          ShowFrame(currentFrame);
     }
     }
 
     void  ShowFrame(int index)
    {
          // Example with a 5x6 sheet and index 7: the tile size is (0.2, 0.1667), the column is
          // 7%5 = 2 and the row is 7/5 = 1 (integer division), so the offset is (0.4,
          // 1-0.1667-0.1667 = 0.6667). The y term flips rows because UV v starts at the bottom.
          Vector2 size =  new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
          float  uIndex = index % uvAnimationTileX;
          float vIndex = index / uvAnimationTileX;
          Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
          // Reading Renderer.material gives this object its own material instance, so other
          // objects sharing the material are not affected.
          GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
          GetComponent<Renderer>().material.SetTextureScale  ("_MainTex", size);
          
     }
 

}
