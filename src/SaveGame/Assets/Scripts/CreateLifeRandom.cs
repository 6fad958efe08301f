/*
 * Drops life pickups on the ground between the hero and the next cube during a run or jump, and
 * destroys those left more than 10 units behind.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateLifeRandom : MonoBehaviour {
    public static CreateLifeRandom _instance;
    public GameObject lifePrefab;
    private float lastTime = 0;
    public List<GameObject> allLifeArray = new List<GameObject>();

    void Awake() {
        _instance = this;
    }

    void Start() {

    }

    void Update() {
        for (int i = 0; i < allLifeArray.Count; i++) {
            if (allLifeArray[i] != null) {
                GameObject t = allLifeArray[i];
                if (t.transform.position.x < GameManager._instance.GetHeroPos().x - 10) {
                    allLifeArray.Remove(t);
                    Destroy(t);
                }
            }
        }
        if (GameManager._instance.GetHeroState() == HeroState.Jump || GameManager._instance.GetHeroState() == HeroState.run) {
            int value = Random.Range(0, 80);
            // This is a 1-in-80 roll per frame with a 1.5 s cooldown; lastTime is set before the
            // placement checks, so a skipped spawn still restarts the cooldown.
            if (value == 1 && Time.time - lastTime > 1.5f) {
                lastTime = Time.time;
                //计算其随机范围
                GameObject CubeNext = GameObject.Find("CubeNext");
                if (CubeNext == null) return;
                //随机哪里展示
                float Xpos = 0;
                // It needs more than 3 units of floor before CubeNext's left edge; X is then
                // picked from hero + 1.5 up to that edge, so a hero at 0 and an edge at 5 give 1.5
                // to 5.
                if (GameManager._instance.GetHeroPos().x + 3f < CubeNext.transform.position.x - CubeNext.transform.localScale.x / 2) {
                    Xpos = Random.Range(GameManager._instance.GetHeroPos().x + 1.5f, CubeNext.transform.position.x - CubeNext.transform.localScale.x / 2);
                } else { 
                    return;
                }
                //产生
                GameObject lifeObj = Instantiate(lifePrefab) as GameObject;
                lifeObj.transform.position = new Vector3(Xpos, -0.443f, 0);
                allLifeArray.Add(lifeObj);
            }
        }

    }
}
