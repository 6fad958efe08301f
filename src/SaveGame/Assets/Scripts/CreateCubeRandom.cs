/*
 * Places the next platform beside CubeThis with a random gap and width, both ranges narrowing as
 * the level rises, and keeps the gap for the stick check.
 */
using UnityEngine;

public class CreateCubeRandom : MonoBehaviour {
    public static CreateCubeRandom _instance;
    public GameObject cubePrefab;
    public GameObject RedCenterPrefab;
    private GameObject cubeThis;
    private float distance;
    private float scale;

    void Awake() {
        _instance = this;
    }

    public void RandomCreate() {
        int level = GameManager._instance.currentLevel;
        cubeThis = GameObject.Find("CubeThis");
        do {
            //计算distance值和scale值
            distance = Random.Range(0.8f + 3f / level, 7);
            scale = Random.Range(0.25f + 0.5f / level, 1);
        } while (Camera.main.WorldToScreenPoint(new Vector3(cubeThis.transform.position.x + cubeThis.transform.localScale.x / 2 + scale + distance, cubeThis.transform.position.y, cubeThis.transform.position.z)).x > Screen.width);
        GameObject cubeObj = Instantiate(cubePrefab) as GameObject;
        cubeObj.transform.position = cubeThis.transform.position;
        cubeObj.transform.localScale = cubeThis.transform.localScale;
        // Copying CubeThis first keeps its height and Y; X is then set so the new left edge lies
        // the gap beyond CubeThis's right edge.
        cubeObj.transform.position = new Vector3(cubeObj.transform.position.x + cubeThis.transform.localScale.x / 2 + scale / 2 + distance, cubeObj.transform.position.y, cubeObj.transform.position.z);
        cubeObj.transform.localScale = new Vector3(scale, cubeObj.transform.localScale.y, cubeObj.transform.localScale.z);
        cubeObj.name = "CubeNext";
        GameObject redCenter = Instantiate(RedCenterPrefab) as GameObject;
        redCenter.transform.SetParent(cubeObj.transform);
        // The marker sits centred on the cube's top, 0.025 below the surface.
        redCenter.transform.position = new Vector3(cubeObj.transform.position.x, cubeObj.transform.position.y + cubeObj.transform.localScale.y / 2 - 0.025f, cubeObj.transform.position.z - 0.01f);
    }

    public float GetDistance() {
        return distance;
    }
}
