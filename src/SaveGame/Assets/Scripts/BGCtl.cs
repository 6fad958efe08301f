/*
 * Scrolls the background against the hero's motion while the hero runs or jumps. It leapfrogs two
 * background pieces 14.9 units apart, so the piece left behind is moved ahead of the other.
 */
using UnityEngine;

public class BGCtl : MonoBehaviour {
    public GameObject BG1;
    public GameObject BG2;
	
	void Start () {
	
	}

	void Update () {
        if (GameManager._instance.GetHeroState() == HeroState.run || GameManager._instance.GetHeroState() == HeroState.Jump) {
            Vector3 pos = transform.position;
            // The shift is velocity times 0.01 per frame: at the default run speed of 3 that is
            // 0.03 units each frame.
            transform.position = new Vector3(pos.x - HeroCtl._instance.rigidbody.velocity.x * 0.01f, pos.y, pos.z);
            if (BG1.transform.position.x < GameManager._instance.transform.position.x) {
                Vector3 tempPos = BG1.transform.position;
                BG2.transform.position = new Vector3(tempPos.x + 14.9f, tempPos.y, tempPos.z);
            }
            if (BG2.transform.position.x < GameManager._instance.transform.position.x) {
                Vector3 tempPos = BG2.transform.position;
                BG1.transform.position = new Vector3(tempPos.x + 14.9f, tempPos.y, tempPos.z);
            }
        }
        
	}
}
