/*
 * Checks where SetGameOverScore files a score among the three best kept in PlayerPrefs and which
 * place it reports.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UserDataTests {
    static int[] Best() => new[] { MaxRankIndexType.first, MaxRankIndexType.second, MaxRankIndexType.third }
        .Select(UserData._instance.GetMaxScore).ToArray();

    [Fact]
    public void GameOverScoreTakesItsPlaceAndShiftsTheBestThreeDown() {
        PlayerPrefs.DeleteAll();
        Assert.Equal(MaxRankIndexType.first, UserData._instance.SetGameOverScore(5));
        Assert.Equal(MaxRankIndexType.second, UserData._instance.SetGameOverScore(3));
        Assert.Equal(new[] { 5, 3, 0 }, Best());
        Assert.Equal(MaxRankIndexType.first, UserData._instance.SetGameOverScore(8));
        Assert.Equal(new[] { 8, 5, 3 }, Best());
        Assert.Equal(MaxRankIndexType.second, UserData._instance.SetGameOverScore(6));
        Assert.Equal(new[] { 8, 6, 5 }, Best());
        // After 8, 6, 5 a second 6 does not push the equal second place down and takes third; one
        // more 6 then beats nothing and is reported as other.
        Assert.Equal(MaxRankIndexType.third, UserData._instance.SetGameOverScore(6));
        Assert.Equal(MaxRankIndexType.other, UserData._instance.SetGameOverScore(6));
        Assert.Equal(new[] { 8, 6, 6 }, Best());
    }
}
