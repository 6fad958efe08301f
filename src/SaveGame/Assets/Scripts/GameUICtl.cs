/*
 * Writes score and life to the HUD, fills the game-over panel with this run's score and the top
 * three, and loads scenes from its buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameUICtl : MonoBehaviour {
    public static GameUICtl _instance;
    public Text CurrentScoreLabel;
    public Text LifeLabel;
    public GameObject gameOverPanel;
    public Text GetScoreText;
    public List<Text> MaxScoreTextArray;
    public Text ThisRankText;

    void Awake() {
        _instance = this;
    }

    public void UpdateCurrentScoreAndLife(int currentScore, int life) {
        CurrentScoreLabel.text = currentScore.ToString();
        LifeLabel.text = life.ToString();
    }

    /// <summary>
    /// MaxScoreTextArray needs at least three Text entries, filled first to third.
    /// </summary>
    public void ExcuteGameOverUICtl(int getScore, int maxScore1, int maxScore2, int maxScore3) {
        gameOverPanel.SetActive(true);
        GetScoreText.text = getScore.ToString();
        MaxScoreTextArray[0].text = maxScore1.ToString();
        MaxScoreTextArray[1].text = maxScore2.ToString();
        MaxScoreTextArray[2].text = maxScore3.ToString();
    }

    /// <summary>
    /// Shows first, second or third place in Chinese text when this run ranked; other hides the
    /// label.
    /// </summary>
    public void ShowThisRank(MaxRankIndexType maxRankIndexType) {
        ThisRankText.gameObject.SetActive(true);
        switch (maxRankIndexType) {
            case MaxRankIndexType.first:
                ThisRankText.text = "第一名";
                break;
            case MaxRankIndexType.second:
                ThisRankText.text = "第二名";
                break;
            case MaxRankIndexType.third:
                ThisRankText.text = "第三名";
                break;
            case MaxRankIndexType.other:
                ThisRankText.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Reloading the Game scene restarts the round, since GameManager.Awake resets score, level,
    /// life and the game-over flag.
    /// </summary>
    public void RePlayClick() {
        Application.LoadLevel("Game");
    }

    public void ReturnClick() {
        Application.LoadLevel("Main");
    }
}
