/*
 * Holds settings and flags shared across scenes in one eagerly created static instance: the
 * game-over flag, the ad-display flags from the login reply, and the hero speed and bullet spawn
 * tuning.
 */
using UnityEngine;

public class GolbalValue {
    public static GolbalValue _instance = new GolbalValue();
    public bool isGameOver = false;
    public bool ShowBaitongSpot = false;
    public bool ShowGdtSpot = false;
    public bool ShowSspSpot = false;
    public bool ShowDuomengSpot = false;
    public bool ShowLimeiSpot = false;
    public bool ShowYoumiSpot = false;
    public bool ShowAppxSpot = false;
    public float HeroRunSpeedX = 3f;
    public float BullectDistance = 2.5f;
    public float BullectDelTime = 2f;
}
