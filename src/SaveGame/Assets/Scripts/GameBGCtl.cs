/*
 * An empty component with no behaviour in Start or Update.
 */
using UnityEngine;

public class GameBGCtl : MonoBehaviour {
    

	void Start () {
	
	}
	
	void Update () {
        
	}
}
