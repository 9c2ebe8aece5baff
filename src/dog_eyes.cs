/*
 * Plays a sprite-sheet animation by moving the main texture's UV offset across a grid of
 * uvAnimationTileX by uvAnimationTileY tiles. Update adds frame time to initialTime. Once that
 * passes DelayStart, it turns the elapsed time into a frame index and plays forward, backward,
 * looping or ping-ponging, changing the flags as each phase ends. Start and PlayAnimation both
 * reset the counters and show the first or last tile. PlayAnimation also restores the first
 * DelayStart, PingPong and loop and clears the complete and pause flags. ShowFrame turns an index
 * into a UV offset and scale.
 */
using UnityEngine;

public class dog_eyes : MonoBehaviour {
	/// <summary>
	/// Grid size; frames run from 0 to X*Y-1, for example 0–29 for 5 by 6.
	/// </summary>
	public int uvAnimationTileX = 5;
	public int uvAnimationTileY = 6;
	public int framesPerSecond = 6;
	public bool loop = true;
	public bool PingPong = true;
	/// <summary>
	/// 0 means loop forever; otherwise looping stops once currentLoopIndex exceeds this count.
	/// </summary>
	public int nrOfLoops;
	private int currentLoopIndex;
    /// <summary>
    /// Plays backward when set; with PingPong on, Start and PlayAnimation force it false so each
    /// run begins forward.
    /// </summary>
    public bool rewind;

	/// <summary>
	/// Seconds before frames advance; it is overwritten by DelayMiddle or DelayEnd between phases.
	/// </summary>
	public float DelayStart = 5f;

	public float initialTime;
	public int currentFrame;
	/// <summary>
	/// 0 means an unlimited number of ping-pongs.
	/// </summary>
	public int nrOfPingPongs;
	private int currentPingpongindex;
	public float DelayMiddle = 2;
	public float DelayEnd;
	public bool stopAtLastFrame = true;
	public bool animationComplete;
	public bool pauseAnimation;
	/// <summary>
	/// When set, the object is destroyed in the Update after animationComplete turns true.
	/// </summary>
	public bool destroyOnComplete;
	// DelayStart, PingPong and loop as the first Start found them; a run overwrites them and
	// PlayAnimation puts them back.
	private float firstDelayStart = -1;
	private bool firstPingPong, firstLoop;

	public void CustomStart(){
		Start ();
	}
	
	void Start(){
		if (firstDelayStart < 0) {
			firstDelayStart = DelayStart;
			firstPingPong = PingPong;
			firstLoop = loop;
		}
		currentLoopIndex = 0;
		currentPingpongindex = 0;
		if (!rewind) {
			ShowFrame (0);				
		} else {
			ShowFrame (uvAnimationTileX * uvAnimationTileY - 1);				
		}
		
		// PingPong overrides both rewind and loop, so ping-pong and looping never run together.
		if (PingPong) {
			ShowFrame (0);
             rewind = false;
            loop = false;
		}
		// Unlike PlayAnimation, Start does not reset currentFrame, animationComplete,
		// pauseAnimation or DelayStart.
		initialTime = 0;		
	}

	public void PlayAnimation(){
        animationComplete = false;
		pauseAnimation = false;
		currentLoopIndex = 0;
		currentPingpongindex = 0;		
		currentFrame = 0;
		if (firstDelayStart >= 0) {
			DelayStart = firstDelayStart;
			PingPong = firstPingPong;
			loop = firstLoop;
		}

		if (!rewind) {
			ShowFrame (0);				
		} else {
			ShowFrame (uvAnimationTileX * uvAnimationTileY - 1);				
		}
		
		if (PingPong) {
			ShowFrame (0);
			rewind = false;
            loop = false;
		}
		initialTime = 0;
		Debug.Log ("Start animation " + gameObject.name);		
	}

	public void PauseAnimation() {
		pauseAnimation = true;
	}

	public bool GetAnimationState() {
		return animationComplete;	
	}
	
	void Update(){
		if (!animationComplete) {
			if (!pauseAnimation) {	
				initialTime += Time.deltaTime;		
				// Before DelayStart passes, no new frame is computed, but ShowFrame still redraws
				// currentFrame on each unpaused Update.
				if (initialTime > DelayStart) {						
					if (PingPong) {
                            if(!rewind)
                            {
                                if (currentFrame >= uvAnimationTileX * uvAnimationTileY - 1)
                                {
                                    // Counts each forward pass that reaches the last tile.
                                    currentPingpongindex++;
                                    if (nrOfPingPongs != 0)
                                    {
                                        // With nrOfPingPongs 2, passes 1 and 2 rewind and keep
                                        // ping-ponging. Pass 3 rewinds with PingPong off, so that
                                        // backward run takes the non-ping-pong reverse branch and
                                        // completes at tile 1, because loop was forced false.
                                        if (currentPingpongindex <= nrOfPingPongs)
                                        {      
                                            rewind = true;
                                            // DelayStart is overwritten as the pause before the
                                            // next phase (DelayMiddle, later DelayEnd).
                                            // PlayAnimation restores it.
                                            DelayStart = DelayMiddle;
                                            initialTime = 0;

                                        }
                                        else
                                        {
                                            rewind = true;
                                            PingPong = false;
                                            stopAtLastFrame = true;
                                            DelayStart = DelayMiddle;
                                            initialTime = 0;
                                        }
                                    }
                                    else
                                    {
                                        rewind = true;
                                        DelayStart = DelayMiddle;
                                        initialTime = 0;
                                    }

                                }
                                else
                                {
                                    // At 6 fps, 1.5 s past DelayStart gives frame 9.
                                    currentFrame = (int)((initialTime - DelayStart) * framesPerSecond);						
                                }
                            }
                            else
                            {	                            
                                // Reverse index: with 30 tiles, 1.5 s at 6 fps gives 30 - 9 - 1 =
                                // 20.
                                currentFrame = uvAnimationTileX * uvAnimationTileY - (int)((initialTime - DelayStart)* framesPerSecond) - 1;
				                if (currentFrame < 1)			    
                                {	
				                    // After the backward run, waits DelayEnd before the next
				                    // forward run.
				                    DelayStart = DelayEnd;
                                    initialTime = 0;
				                    rewind = false;			    
				                }	
                            }
					}else{
						if (!rewind) {						
							if (loop) {
                                    if (currentFrame >= uvAnimationTileX * uvAnimationTileY - 1)
                                    {
							    
							            // initialTime counts from the start of the pass. With
							            // DelayStart 5 and 6 fps, tile 29 is reached near 9.83 s,
							            // and the restart comes once time passes 5 + DelayEnd; any
							            // DelayEnd below about 4.83 restarts at once.
							            if(initialTime > DelayStart+ DelayEnd)
                                        {
								            initialTime = 0;
								            currentFrame = 0;							
								            currentLoopIndex++;							
							            }

                                    // With nrOfLoops 2, the third restart makes currentLoopIndex 3
                                    // and turns loop off. The next forward pass then ends at the
                                    // last tile through the one-shot branch.
                                    if (nrOfLoops != 0 && currentLoopIndex > nrOfLoops)
                                        {
                                            initialTime = 0;
                                            currentFrame = 0;
                                            loop = false;	
								            stopAtLastFrame = true;
							            }

							        }else{						
								        currentFrame = (int)((initialTime - DelayStart) * framesPerSecond);							
							        }
						}else{
							currentFrame = (int)((initialTime - DelayStart) * framesPerSecond);
							// Clamps and completes only when stopAtLastFrame is set.
							if (currentFrame > uvAnimationTileX * uvAnimationTileY - 1 && stopAtLastFrame) {
								currentFrame = uvAnimationTileX * uvAnimationTileY - 1;
								animationComplete = true;
							}
						}
					}else{
						if (loop) {
								// Backward looping: when the index drops below 1, the run waits
								// DelayEnd and counts one loop.
								currentFrame = uvAnimationTileX * uvAnimationTileY - (int)((initialTime - DelayStart)* framesPerSecond) - 1;
				                if (currentFrame < 1)			    
                                {	
                                    initialTime = 0;
				                    DelayStart = DelayEnd;
                                    currentLoopIndex++;
                                    if (nrOfLoops != 0 && currentLoopIndex > nrOfLoops)
                                    {
                                        // With loop off, later runs use the one-shot backward
                                        // branch, which ends at tile 1.
                                        loop = false;
                                    }
				                }		
						}else{
							currentFrame = uvAnimationTileX * uvAnimationTileY - (int)((initialTime - DelayStart)* framesPerSecond) - 1;
			                if (currentFrame < 1) {					
								// The one-shot backward run stops on tile 1, not tile 0.
								currentFrame = 1;
								animationComplete = true;						
							}
						}						
					}
				}						
					ShowFrame (currentFrame);
				}
			}
		} else {
			if (destroyOnComplete) {
				Destroy (gameObject);
			}
		}
	}
	
	void ShowFrame(int index){
		// Calculate index offset
		Vector2 scale = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
			float uIndex = index % uvAnimationTileX;
			// The integer division happens before the conversion to float, so the row is a whole
			// number; on a grid 5 wide, index 7 gives column 2 and row 1.
			float vIndex = index / uvAnimationTileX;
			
			// Calculate offset
			Vector2 offset = new Vector2 (uIndex * scale.x, 1.0f - scale.y - vIndex * scale.y);		
			GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
			GetComponent<Renderer>().material.SetTextureScale ("_MainTex", scale);
	}
}
