/*
 * Judges each crossing by comparing the stick length set by the player's hold with the gap to
 * CubeNext. Once the hero passes the stick's tip or reaches the landing point, the round ends in
 * death or success, and on success the cubes are renamed for the next round.
 */
using UnityEngine;

public class BaCubeCheck : MonoBehaviour {
    public static BaCubeCheck _instance;
    public Sprite startSpr;
    private Vector3 oriScale;
    private Vector3 oriPosition;
    private float beCubeScaleSpeed;
    
    void Awake() {
        _instance = this;
    }

	void Start () {
        oriScale = transform.localScale;
        oriPosition = transform.localPosition;
        beCubeScaleSpeed = 7f;
	}
	
	void Update () {
        if (GameManager._instance.GetHeroState() != HeroState.run && GameManager._instance.GetHeroState() != HeroState.Jump) {
            return;
        }
        GameObject CubeThis = GameObject.Find("CubeThis");
        GameObject CubeNext = GameObject.Find("CubeNext");
        // The crossing fails if the stick is shorter than the gap or its tip reaches past
        // CubeNext's right edge; with a gap of 4, a 3.5 stick fails.
        if (transform.localScale.y < CreateCubeRandom._instance.GetDistance() || transform.parent.transform.position.x + transform.localScale.y > CubeNext.transform.position.x + CubeNext.transform.localScale.x / 2) {
            //失败
            if (HeroCtl._instance.transform.position.x > transform.parent.transform.position.x + transform.localScale.y) {
                GameManager._instance.SetHeroState(HeroState.die);
                RotateCubeCtl._instance.RotateRight(90);
                HeroCtl._instance.GetComponent<Animator>().enabled = false;
            }
            
        } else {
            //成功
            if (HeroCtl._instance.transform.position.x > CubeNext.transform.position.x + CubeNext.transform.localScale.x / 2 - 0.3f) {
                HeroCtl._instance.transform.position = new Vector3(CubeNext.transform.position.x + CubeNext.transform.localScale.x / 2 - 0.3f, HeroCtl._instance.transform.position.y, HeroCtl._instance.transform.position.z);
                GameManager._instance.SetHeroState(HeroState.empty);
                HeroCtl._instance.GetComponent<Animator>().enabled = false;
                HeroCtl._instance.GetComponent<SpriteRenderer>().sprite = startSpr;
                GameManager._instance.MoveStartCamera();
                // MoveEndCamera, reached later through CameraFollow, destroys the object named
                // CubePre and spawns beside CubeThis, so this rename must happen here.
                CubeThis.name = "CubePre";
                CubeNext.name = "CubeThis";
                GameManager._instance.currentScore++;
                GameManager._instance.currentLevel++;
                GameManager._instance.UpdateUI();
            }
        }
	}

    public void ResetState() {
        transform.localScale = oriScale;
        transform.localPosition = oriPosition;
    }

    public void ScaleSelf(float touchTime) {
        // Length is touchTime times 7, so a 0.5 s hold gives 3.5; raising Y by half of each
        // frame's growth keeps the bottom end roughly in place.
        transform.localScale = new Vector3(transform.localScale.x, touchTime * beCubeScaleSpeed, transform.localScale.z);
        transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime * beCubeScaleSpeed / 2, transform.position.z);
    }
}
