/*
 * Static wrappers over Unity's Social API that sign in the local user, open the leaderboard screen
 * and submit a score.
 */
using UnityEngine;

/**.................................
  *  GameCenter utilty class
.................................*/
public class GameCenterUtil {
    /**.................................
      *  認証処理
    .................................*/
    public static void Authentication () {
        Social.localUser.Authenticate( ProcessAuthentication );
    }
    
    /**.................................
      *  認証後のコールバック
    .................................*/
    private static void ProcessAuthentication(bool success) {
    }
    
    /**.................................
      *  ランキング表示
    .................................*/
    public static void ShowLeaderboad () {
        Social.ShowLeaderboardUI();
    }
    
    /**.................................
      *  スコア送信
    .................................*/
    public static void SendScore(string leaderboardID, long score) {
        // ReportScore takes the score first and the board ID second, the reverse of this method's
        // parameters.
        Social.ReportScore(score, leaderboardID, ((bool success)=>{
        }));
    }
}
