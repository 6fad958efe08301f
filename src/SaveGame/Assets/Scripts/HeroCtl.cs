/*
 * Moves the hero by its state each frame: running and jumping keep a fixed horizontal speed, other
 * states stop it, and a click while running starts a jump.
 */
using UnityEngine;

public class HeroCtl : MonoBehaviour {
    public static HeroCtl _instance;
    public HeroState heroState;
    /// <summary>
    /// The standing sprite, cached in Start and restored whenever the animation is switched off.
    /// </summary>
    private Sprite startSpr;
    void Awake() {
        _instance = this;
    }

    void Start() {
        heroState = HeroState.stand;
        startSpr = GetComponent<SpriteRenderer>().sprite;
    }

    public void SetHeroState(HeroState heroState) {
        this.heroState = heroState;
    }

    public void ReSetHeroPos() {
        GameObject CubeThis = GameObject.Find("CubeThis");
        if (CubeThis == null) return;
        // Places the hero 0.3 units inside CubeThis's right edge, keeping Y and Z.
        transform.position = new Vector3(CubeThis.transform.position.x + CubeThis.transform.localScale.x / 2 - 0.3f, transform.position.y, transform.position.z);
    }

    void Update() {
        // An extra downward force is added each frame on top of physics gravity.
        rigidbody.AddForce(0, -30, 0);
        if (heroState == HeroState.run) {
            rigidbody.velocity = new Vector3(GolbalValue._instance.HeroRunSpeedX, rigidbody.velocity.y, rigidbody.velocity.z);
            GetComponent<Animator>().enabled = true;
            if (Input.GetMouseButtonDown(0)) {
                heroState = HeroState.Jump;
                // The jump is a one-off force of 410; horizontal speed comes from
                // GolbalValue.HeroRunSpeedX, which is 3 by default.
                rigidbody.AddForce(new Vector3(0, 410, 0));           
            }
        } else if (heroState == HeroState.Jump) {
            GetComponent<Animator>().enabled = false;
            GetComponent<SpriteRenderer>().sprite = startSpr;
            rigidbody.velocity = new Vector3(GolbalValue._instance.HeroRunSpeedX, rigidbody.velocity.y, rigidbody.velocity.z);
        } else if (heroState == HeroState.empty || heroState == HeroState.die || heroState == HeroState.stand) {
            GetComponent<Animator>().enabled = false;
            GetComponent<SpriteRenderer>().sprite = startSpr;
            rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
        }
    }

}
