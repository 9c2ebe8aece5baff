/*
 * A world-map node that holds links to its neighbours in four directions, plus locked, current and
 * perfect-play flags. After it finds WorldMapStartLevel on ScriptsHolder, each frame a non-Armory
 * node shows the current, locked or unlocked texture taken from it. Being the current level forces
 * the node to unlocked.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public class WorldMapLocationInfo : MonoBehaviour 
{
	public Transform up;
	public Transform down;
	public Transform left;
	public Transform right;
	public bool levelLocked;
	public bool currentLevel;
	public bool perfectPlayLevel;
	private WorldMapStartLevel WorldMapStartLevelReference;

	void Start()
	{

	}
	
	void Update()
	{
		// The first frame only fetches the reference, so textures are applied from the next frame
		// on.
		if (WorldMapStartLevelReference == null)
		{
			WorldMapStartLevelReference = GameObject.Find("ScriptsHolder").GetComponent <WorldMapStartLevel>();
		}
		else
		{
			if (transform.name.Contains("_Armory") == false)
			{
				if (currentLevel == true)
				{
					GetComponent <MeshRenderer>().material.mainTexture = WorldMapStartLevelReference.currentLevelTextureReference as Texture2D;
					levelLocked = false;
				}
				else
				if (levelLocked == true)
					GetComponent <MeshRenderer>().material.mainTexture = WorldMapStartLevelReference.levelLockedTextureReference as Texture2D;
				else
					GetComponent <MeshRenderer>().material.mainTexture = WorldMapStartLevelReference.levelUNLockedTextureReference as Texture2D;
			}
			
			// Keeping Level_Start locked means WorldMapProtagonistMove.GetDestination never moves
			// the character back onto the start node.
			if (transform.name.Contains("Level_Start"))
			{
				levelLocked = true;
				currentLevel = false;
			}
		}
	}
}
