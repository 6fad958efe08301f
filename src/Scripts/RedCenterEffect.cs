/*
 * Moves the effect to a given X and pulses its animator's RedEffect flag for 0.05 s.
 */
using UnityEngine;

public class RedCenterEffect : MonoBehaviour {
    public static RedCenterEffect _instance;
    void Awake() {
        _instance = this;
    }

    public void PlayerEffect(float xPos) {
        Vector3 tempPos = transform.position;
        tempPos.x = xPos;
		transform.position = tempPos;
        GetComponent<Animator>().SetBool("RedEffect", true);
        // Invoke finds SetValueFalse by name, so renaming that method breaks the reset.
        Invoke("SetValueFalse", 0.05f);
    }

    private void SetValueFalse() {
        GetComponent<Animator>().SetBool("RedEffect", false);
    }
  

}
