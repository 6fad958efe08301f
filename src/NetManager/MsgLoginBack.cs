/*
 * Applies the server's login reply by reading four ad-display flags from the JSON into the shared
 * GolbalValue instance, then logging them.
 */
using UnityEngine;
using LitJson;

public class MsgLoginBack {
    public static void HandleMsg(JsonData jsonData) {
       
        // Each value is turned to text and parsed with bool.Parse, which accepts only true or
        // false in any letter case and throws on anything else.
        GolbalValue._instance.ShowAppxSpot = bool.Parse(jsonData["showappxspot"].ToString());
        GolbalValue._instance.ShowBaitongSpot = bool.Parse(jsonData["showbaitongspot"].ToString());
        GolbalValue._instance.ShowGdtSpot = bool.Parse(jsonData["showgdtspot"].ToString());
        GolbalValue._instance.ShowYoumiSpot = bool.Parse(jsonData["showyoumispot"].ToString());

        Debug.Log(GolbalValue._instance.ShowAppxSpot);
        Debug.Log(GolbalValue._instance.ShowBaitongSpot);
        Debug.Log(GolbalValue._instance.ShowGdtSpot);
        Debug.Log(GolbalValue._instance.ShowYoumiSpot);
        Debug.Log("登录数据返回");
    }
}
