/*
 * Empty shop component: the constructor and LocalUpdateCoins do nothing.
 */
using UnityEngine;


public class ShopManager : MonoBehaviour {

	public ShopManager() {
		
	}

	void LocalUpdateCoins(){

	}
}
