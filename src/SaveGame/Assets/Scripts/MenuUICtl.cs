/*
 * Drives the main menu. On start it shows the three best scores and the music icon and starts the
 * server connection. Its buttons play a click sound before toggling music, opening panels, loading
 * the game or quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MenuUICtl : MonoBehaviour {

    public Image musicImage;
    public Sprite musicOpenSprite;
    public Sprite musicCloseSprite;

    public GameObject HelpPanel;
    public GameObject RankItemPrefab;
    public GameObject MyAchievePanel;
    public List<Text> MyMaxScore;
    void Start() {
        MyMaxScore[0].text = UserData._instance.GetMaxScore(MaxRankIndexType.first).ToString();
        MyMaxScore[1].text = UserData._instance.GetMaxScore(MaxRankIndexType.second).ToString();
        MyMaxScore[2].text = UserData._instance.GetMaxScore(MaxRankIndexType.third).ToString();

        if (UserData._instance.GetIsOpenMusic()) {
            musicImage.sprite = musicOpenSprite;
        } else {
            musicImage.sprite = musicCloseSprite;
        }
        // startClient returns at once if a socket already exists, so coming back to the menu does
        // not reconnect.
        WebSocketToSer.startClient();
    }

	void Update () {
	
	}

    public void MusicClick() {
        MenuMusicManager._instance.PlayeButtonAudio();
        // The saved setting, the icon and the music source are flipped together so they stay in
        // step.
        if (UserData._instance.GetIsOpenMusic()) {
            musicImage.sprite = musicCloseSprite;
            UserData._instance.SetIsOpenMusic(false);
            MenuMusicManager._instance.CloseMusic();
        } else {
            musicImage.sprite = musicOpenSprite;
            UserData._instance.SetIsOpenMusic(true);
            MenuMusicManager._instance.OnpenMusic();
        }
    }

    public void BeginClick() {
        MenuMusicManager._instance.PlayeButtonAudio();
        // Loading Game rebuilds the game scene, where GameManager.Awake resets the round.
        Application.LoadLevel("Game");
    }

    public void HelpClick() {
        MenuMusicManager._instance.PlayeButtonAudio();
        // The help panel's animation is driven by an integer parameter: 1 here and 2 on close.
        HelpPanel.GetComponent<Animator>().SetInteger("HelpPanelState", 1);
    }

    public void OnHelpCloseClick() {
        MenuMusicManager._instance.PlayeButtonAudio();
        HelpPanel.GetComponent<Animator>().SetInteger("HelpPanelState", 2);
    }

    public void ExitClick() {
        MenuMusicManager._instance.PlayeButtonAudio();
        Application.Quit();
    }

    public void OnRankClick() {
        MenuMusicManager._instance.PlayeButtonAudio();
        MyAchievePanel.SetActive(true);
    }

    public void OnCloseMyAchieveClick() {
        MenuMusicManager._instance.PlayeButtonAudio();
        MyAchievePanel.SetActive(false);
    }
}
