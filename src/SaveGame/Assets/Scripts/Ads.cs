/*
 * Shows ad spots by calling Java methods on the current Android activity, either from a
 * PlayerPrefs call counter or at random.
 */
using UnityEngine;

public class Ads : MonoBehaviour {
    public static Ads _instance;
    AndroidJavaClass mJc;
    AndroidJavaObject mJo;

    void Awake() {
        _instance = this;
    }
    void Start () {
        mJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mJo = mJc.GetStatic<AndroidJavaObject>("currentActivity");

        if (!PlayerPrefs.HasKey("IndexSpot")) {
            PlayerPrefs.SetInt("IndexSpot", 1);
        }
    }
    
    void Update () {
    
    }

    /// <summary>
    /// Counter trace: at 4 the Gdt spot shows and the counter becomes 5; at 8 the YouMi spot shows,
    /// the counter is set to 0 and then incremented to 1, so an ad appears on every fourth call.
    /// </summary>
    public void ShowSpot() {
        int index = PlayerPrefs.GetInt("IndexSpot");
        if (index == 4) {
            mJo.Call("ShowGdtSpot");
        } else if (index == 8) {
            mJo.Call("ShowYouMiSpot");
            PlayerPrefs.SetInt("IndexSpot", 0);
        }
        PlayerPrefs.SetInt("IndexSpot", PlayerPrefs.GetInt("IndexSpot") + 1);
    }

    public void ShowSpotAlways() {
        // Integer Random.Range excludes its maximum, so random is 1 or 2.
        int random = Random.Range(1, 3);
        if (random == 1) {
            mJo.Call("ShowGdtSpot");
        } else if (random == 2) {
            mJo.Call("ShowYouMiSpot");
        }
    }


}
