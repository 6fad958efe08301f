/*
 * Slides the camera to keep its starting X offset from the hero after a landing, then hands
 * control back to GameManager.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
    public static CameraFollow _instance;
    private bool isNeedMoveCamera;
    private float heroPosX;
    private float offset;

    void Awake() {
        _instance = this;
    }
	void Start () {
        isNeedMoveCamera = false;
        offset = transform.position.x - GameManager._instance.GetHeroPos().x;
	}
	
	void Update () {
        if (isNeedMoveCamera) {
            Vector3 pos = transform.position;
            // Each frame eases about 10 × deltaTime of the remaining gap, roughly a sixth at 60
            // fps, and snaps once within 0.5 units.
            pos.x = Mathf.Lerp(pos.x, heroPosX + offset, Time.deltaTime * 10);
            if (Mathf.Abs(pos.x - (heroPosX + offset)) < 0.5) {
                GameManager._instance.SetHeroState(HeroState.stand);
                pos.x = heroPosX + offset;
                isNeedMoveCamera = false;
                GameManager._instance.MoveEndCamera();
            }
            transform.position = pos;
        }
	}

    public void MoveToHeroPos(float heroPosX) {
        isNeedMoveCamera = true;
        this.heroPosX = heroPosX;
    }
}
