/*
 * Runs each round: holding the mouse while the hero stands grows the stick, and releasing tips it
 * over. BaCubeCheck and CameraFollow call back through MoveStartCamera and MoveEndCamera to clear
 * the old cube and spawn the next. It also owns score, level and lives, and ends the game when
 * life drops below zero.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public static GameManager _instance;
    private float touchTime;
    public int currentScore;
    public int currentLevel;
    private int life;

    /// <summary>
    /// Game over fires only once life goes negative: from 3, four changes of -1 reach -1.
    /// </summary>
    public void OffsetLife(int offset) {
        life = life + offset;
        UpdateUI();
        if (life < 0) {
            GolbalValue._instance.isGameOver = true;
            ExcuteGameOver();
        }
    }

    public void UpdateUI() {
        GameUICtl._instance.UpdateCurrentScoreAndLife(currentScore, life);
    }

    public Vector3 GetHeroPos() {
        return HeroCtl._instance.transform.position;
    }

    public void SetHeroState(HeroState heroState) {
        HeroCtl._instance.SetHeroState(heroState);
        if (heroState == HeroState.die) {
            HeroCtl._instance.gameObject.GetComponent<BoxCollider>().isTrigger = true;
        }
        //碰撞剔除
    }

    public HeroState GetHeroState() {
        return HeroCtl._instance.heroState;
    }

    public void ExcuteGameOver() {
        Ads._instance.ShowSpot();
        GameMusicManger._instance.StopBGMusic();
        GameMusicManger._instance.PlayMusic(MusicType.GameOverAudio);
        //计算分数
        MaxRankIndexType mrt = UserData._instance.SetGameOverScore(currentScore + life);
        GameUICtl._instance.ShowThisRank(mrt);
        //获得所有分数
        GameUICtl._instance.ExcuteGameOverUICtl(currentScore + life, UserData._instance.GetMaxScore(MaxRankIndexType.first), 
            UserData._instance.GetMaxScore(MaxRankIndexType.second), UserData._instance.GetMaxScore(MaxRankIndexType.third));
    }

    /// <summary>
    /// Level starts at 1, which the cube and bullet spawners divide by.
    /// </summary>
    void Awake() {
        _instance = this;
        currentLevel = 1;
        currentScore = 0;
        // GolbalValue is static and outlives scene loads, so the game-over flag must be cleared
        // for each new game.
        GolbalValue._instance.isGameOver = false;
        life = 3;
    }

    void Start() {
        RotateCubeCtl._instance.ResetState();
        BaCubeCheck._instance.ResetState();
        CreateCubeRandom._instance.RandomCreate();
    }

    public void MoveStartCamera() {
        CameraFollow._instance.MoveToHeroPos(GetHeroPos().x);
    }

    public void MoveEndCamera() {
        // This runs after BaCubeCheck's rename, so CubePre is the cube just left and CubeThis is
        // the one landed on, which RandomCreate and ReSetHeroPos read.
        GameObject cubePre = GameObject.Find("CubePre");
        Destroy(cubePre);
        CreateCubeRandom._instance.RandomCreate();
        RotateCubeCtl._instance.ResetState();
        BaCubeCheck._instance.ResetState();
        touchTime = 0;
        HeroCtl._instance.ReSetHeroPos();
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("Main");
        }
        if (GolbalValue._instance.isGameOver) return;
        // touchTime accumulates while the button is held and is zeroed only by MoveEndCamera.
        if (Input.GetMouseButton(0) && HeroCtl._instance.heroState == HeroState.stand) {
            touchTime = touchTime + Time.deltaTime;
            BaCubeCheck._instance.ScaleSelf(touchTime);
        }
        if (Input.GetMouseButtonUp(0) && HeroCtl._instance.heroState == HeroState.stand) {
            HeroCtl._instance.heroState = HeroState.empty;
            RotateCubeCtl._instance.RotateRight(90);
        } 
    }
}
