/*
 * Spawns moving bullets on top of the next cube while the hero runs or jumps toward it, and
 * destroys those more than 10 units behind the hero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CreateBulletRandom : MonoBehaviour {
    public static CreateBulletRandom _instance;
    public GameObject bulletPrefab;
    private float lastTime = 0;
    public List<GameObject> allBulletArray = new List<GameObject>();
    
    void Awake() {
        _instance = this;
    }

    void Start() {
    }

    void Update() {
        for (int i = 0; i < allBulletArray.Count; i++) {
            if (allBulletArray[i] != null) {
                GameObject t = allBulletArray[i];
                if (t.transform.position.x < GameManager._instance.GetHeroPos().x - 10) {
                    allBulletArray.RemoveAt(i);
                    Destroy(t);
                }
            }
        }
        if (GameManager._instance.GetHeroState() == HeroState.Jump || GameManager._instance.GetHeroState() == HeroState.run) {
            GameObject CubeNext = GameObject.Find("CubeNext");
            // Bullets spawn only while CubeNext is more than BullectDistance (2.5) ahead, on a
            // 1-in-60 roll per frame, and at least BullectDelTime (2 s) after the last one.
            if (CubeNext.transform.position.x - GameManager._instance.GetHeroPos().x > GolbalValue._instance.BullectDistance) {
                int value = Random.Range(0, 60);
                if (value == 59 && Time.time - lastTime > GolbalValue._instance.BullectDelTime) {
                    lastTime = Time.time;
                    //产生
                    GameObject bulletObj = Instantiate(bulletPrefab) as GameObject;
                    bulletObj.transform.position = new Vector3(CubeNext.transform.position.x, CubeNext.transform.position.y + CubeNext.transform.localScale.y / 2 + 0.25f, CubeNext.transform.position.z);
                    // GameManager must be on this GameObject; velocity is -0.8 - 0.4/level, so
                    // -1.2 at level 1 and -0.9 at level 4, nearing -0.8 as levels rise.
                    bulletObj.rigidbody.velocity = new Vector3(-0.8f - 0.4f / GetComponent<GameManager>().currentLevel, 0, 0);
                    allBulletArray.Add(bulletObj);
                }
            }
        }
        
	}
}
