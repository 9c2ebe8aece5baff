/*
 * Holds three enemy colours set in the Inspector, with no logic.
 */
using UnityEngine;

public class StoreEnemiesCollors : MonoBehaviour {

	public Color enemy_RED;
	public Color enemy_BLUE; 
	public Color enemy_GREEN;
}
