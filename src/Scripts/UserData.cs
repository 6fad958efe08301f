/*
 * Keeps the top three game-over scores and the music switch in PlayerPrefs, behind a single static
 * instance. Reads create default entries when maxscore1 is missing. SetGameOverScore inserts a new
 * score into the ranking by shifting lower entries down through the private SetMaxScore.
 */
using UnityEngine;

public class UserData
{
    public static UserData _instance = new UserData();
    public int GetMaxScore(MaxRankIndexType RankIndexType)
    {
        // A missing maxscore1 is taken as a first run, so all three scores start at 0 and music
        // starts on.
        if (!PlayerPrefs.HasKey("maxscore1"))
        {
            PlayerPrefs.SetInt("maxscore1", 0);
            PlayerPrefs.SetInt("maxscore2", 0);
            PlayerPrefs.SetInt("maxscore3", 0);
            PlayerPrefs.SetInt("isOpenMusic", 1);
        }
        switch (RankIndexType)
        {
            case MaxRankIndexType.first:

                return PlayerPrefs.GetInt("maxscore1");

            case MaxRankIndexType.second:
                return PlayerPrefs.GetInt("maxscore2");

            case MaxRankIndexType.third:

                return PlayerPrefs.GetInt("maxscore3");
            case MaxRankIndexType.other:
                return 0;

            default:
                return 0;
        }
    }

    public bool GetIsOpenMusic()
    {
        if (!PlayerPrefs.HasKey("maxscore1"))
        {
            PlayerPrefs.SetInt("maxscore1", 0);
            PlayerPrefs.SetInt("maxscore2", 0);
            PlayerPrefs.SetInt("maxscore3", 0);
            PlayerPrefs.SetInt("isOpenMusic", 1);
        }
        // Any stored value other than 1 reads as music off.
        return PlayerPrefs.GetInt("isOpenMusic") == 1;

    }

    public void SetIsOpenMusic(bool isOpenMusic)
    {
        if (isOpenMusic)
        {
            PlayerPrefs.SetInt("isOpenMusic", 1);
        }
        else
        {
            PlayerPrefs.SetInt("isOpenMusic", 0);
        }

    }

    private void SetMaxScore(MaxRankIndexType RankIndexType, int newMaxSocre)
    {
        switch (RankIndexType)
        {
            case MaxRankIndexType.first:

                PlayerPrefs.SetInt("maxscore1", newMaxSocre);
                break;
            case MaxRankIndexType.second:


                PlayerPrefs.SetInt("maxscore2", newMaxSocre);
                break;

            case MaxRankIndexType.third:
                PlayerPrefs.SetInt("maxscore3", newMaxSocre);
                break;
            case MaxRankIndexType.other:

                break;

        }

    }

    /// <summary>
    /// Compares against the ranks from the top and returns the rank taken, or other. With stored
    /// 10, 8, 5, a new 9 is not above 10 but is above 8, so third becomes 8, second becomes 9 and
    /// second is returned. A tie does not displace a stored score.
    /// </summary>
    public MaxRankIndexType SetGameOverScore(int newMaxSocre)
    {

        if (newMaxSocre > GetMaxScore(MaxRankIndexType.first))
        {

            // Third is written before second, and second before first, so each lower slot copies
            // the old value before it is overwritten.
            SetMaxScore(MaxRankIndexType.third, GetMaxScore(MaxRankIndexType.second));
            SetMaxScore(MaxRankIndexType.second, GetMaxScore(MaxRankIndexType.first));
            SetMaxScore(MaxRankIndexType.first, newMaxSocre);

            return MaxRankIndexType.first;
        }
        else if (newMaxSocre > GetMaxScore(MaxRankIndexType.second))
        {

            SetMaxScore(MaxRankIndexType.third, GetMaxScore(MaxRankIndexType.second));
            SetMaxScore(MaxRankIndexType.second, newMaxSocre);

            return MaxRankIndexType.second;
        }
        else if (newMaxSocre > GetMaxScore(MaxRankIndexType.third))
        {

            SetMaxScore(MaxRankIndexType.third, newMaxSocre);


            return MaxRankIndexType.third;
        }
        return MaxRankIndexType.other;


    }



}

public enum HeroState
{
    empty,
    stand,
    run,
    Jump,
    die,
}

public enum MaxRankIndexType
{
    first,
    second,
    third,
    /// <summary>
    /// Returned when a score does not enter the top three, and SetMaxScore stores nothing for it.
    /// </summary>
    other,
}

public enum MusicType
{
    CubeAudio,
    GameOverAudio,
    Hurt,
    GetLove,
}
