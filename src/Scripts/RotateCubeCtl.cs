/*
 * Rotates this object clockwise about z in steps requested through RotateRight, and decides the
 * outcome once the target angle is reached. A 270 degree stop returns the hero to running and
 * scores when the object's x plus the BaCube height lands within 0.05 of CubeNext. A 180 degree
 * stop ends the game.
 */
using UnityEngine;

public class RotateCubeCtl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can call RotateRight and ResetState through it.
    /// </summary>
    public static RotateCubeCtl _instance;
    public GameObject BaCube;
    private Vector3 oriRotation;
    private Vector3 thisRotation;
    private bool isNeedRotate = false;
    private float angle;
    private float desAngle;

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        oriRotation = this.transform.eulerAngles;
        thisRotation = this.transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        if (isNeedRotate) {

            // Turns at 360 degrees per second (90 times 4), and the snap below removes any
            // overshoot past desAngle.
            this.transform.Rotate(0, 0, -90 * Time.deltaTime * 4);
            if (this.transform.rotation.eulerAngles.z <= desAngle) {
                Quaternion desQ = this.transform.rotation;
                desQ.eulerAngles = new Vector3(desQ.eulerAngles.x, desQ.eulerAngles.y, desAngle);
                this.transform.rotation = desQ;
                isNeedRotate = false;
                if (desAngle == 270) {
                    GameManager._instance.SetHeroState(HeroState.run);
                    if (Mathf.Abs((this.transform.position.x + BaCube.transform.localScale.y) - GameObject.Find("CubeNext").transform.position.x) <= 0.05f) {

						RedCenterEffect._instance.PlayerEffect(GameObject.Find("CubeNext").transform.position.x);
						GameMusicManger._instance.PlayMusic (MusicType.GetLove);
						GameManager._instance.currentScore++;
                    }
                    else {
                        GameMusicManger._instance.PlayMusic (MusicType.CubeAudio);
                    }
                }
                else if (desAngle == 180) {
					GameManager._instance.ExcuteGameOver();
				}
            }
        }
    }

    public void RotateRight(float angle)
    {
        thisRotation = this.transform.eulerAngles;
        this.angle = angle;
        // The target is the current z minus the step, wrapped into 0 to 360, so from z 0 a step of
        // 90 gives -90, stored as 270.
        desAngle = thisRotation.z - angle;
        if (desAngle < 0) {
            desAngle += 360;
        }
        print(desAngle);
        isNeedRotate = true;
    }

	public void ResetState(){
		GameObject cube = GameObject.Find ("CubeThis");
		this.transform.eulerAngles = new Vector3 (0, 0, 0);
		// Places the pivot at the top right corner of CubeThis with no rotation.
		this.transform.position = new Vector3 (cube.transform.position.x + cube.transform.localScale.x / 2, cube.transform.position.y + cube.transform.localScale.y / 2, cube.transform.position.z);
	}
}
