/*
 * Sets up the platform social service and reports progress to it from a component that survives
 * scene loads. Start activates Google Play Games on Android, which makes the generic Social calls
 * go to Play Games, and then authenticates the local player. The other methods unlock an
 * achievement picked by number, step an incremental achievement, post a score to the leaderboard
 * for the current platform, or open the leaderboard or achievement screens. On iPhone the
 * incremental step count is kept in PlayerPrefs. On every other platform it is sent to the Play
 * Games instance.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;


#region MonoBehaviour
public class CBSocial : MonoBehaviour
{
    /// <summary>
    /// PostLeaderboardScore chooses between these two by platform. ShowLeaderboard uses the Android
    /// one only on its non-iPhone path.
    /// </summary>
    private string AndroidleaderboardID = "YOUR_ANDROID_LEADERBOARD_ID";
    private string iOSleaderboardID = "YOUR_IOS_LEADERBOARD_ID";
    /// <summary>
    /// UnlockAchievement maps the integer type n to AchievementID_n. IncrementingAchievement uses
    /// only IDs 1 to 3, and on iPhone also uses them as PlayerPrefs keys.
    /// </summary>
    private string AchievementID_1 = "YOUR_ACHIEVEMENT_ID_1";
    private string AchievementID_2 = "YOUR_ACHIEVEMENT_ID_2";
    private string AchievementID_3 = "YOUR_ACHIEVEMENT_ID_3";
    private string AchievementID_4 = "YOUR_ACHIEVEMENT_ID_4";
    private string AchievementID_5 = "YOUR_ACHIEVEMENT_ID_5";
    private string AchievementID_6 = "YOUR_ACHIEVEMENT_ID_6";
    private string AchievementID_7 = "YOUR_ACHIEVEMENT_ID_7";
    private string AchievementID_8 = "YOUR_ACHIEVEMENT_ID_8";
    private string AchievementID_9 = "YOUR_ACHIEVEMENT_ID_9";
    private string AchievementID_10 = "YOUR_ACHIEVEMENT_ID_10";
    private string AchievementID_11 = "YOUR_ACHIEVEMENT_ID_11";
    private string AchievementID_12 = "YOUR_ACHIEVEMENT_ID_12";
    private string AchievementID_13 = "YOUR_ACHIEVEMENT_ID_13";
    private string AchievementID_14 = "YOUR_ACHIEVEMENT_ID_14";
    private string AchievementID_15 = "YOUR_ACHIEVEMENT_ID_15";
    private string AchievementID_16 = "YOUR_ACHIEVEMENT_ID_16";
    private string AchievementID_17 = "YOUR_ACHIEVEMENT_ID_17";
    private string AchievementID_18 = "YOUR_ACHIEVEMENT_ID_18";
    private string AchievementID_19 = "YOUR_ACHIEVEMENT_ID_19";
    private string AchievementID_20 = "YOUR_ACHIEVEMENT_ID_20";
    private string AchievementID_21 = "YOUR_ACHIEVEMENT_ID_21";
    private string AchievementID_22 = "YOUR_ACHIEVEMENT_ID_22";
    private string AchievementID_23 = "YOUR_ACHIEVEMENT_ID_23";

    
    /// <summary>
    /// Activate runs before Authenticate, so on Android the authentication and all later Social
    /// calls go through Play Games.
    /// </summary>
    void Start()
    {
        // Keep this object alive
        DontDestroyOnLoad(gameObject);
        
        //Platform check
        if(Application.platform == RuntimePlatform.Android)
        {
            //Activate GooglePlayGames
            PlayGamesPlatform.Activate();
        }

        //Authenticate local player
        Social.localUser.Authenticate( (bool success) =>
             {
                // Both outcomes simply return, so a failed sign-in is not reported or retried
                // here.
                if (success)
                {
                    return;
                }
             }
        );
    }
    

    /// <summary>
    /// The ifs are checked one after another, and each compares type against a single value. A type
    /// outside 1 to 23 matches none, and ReportProgress is still called with the string.Empty ID.
    /// </summary>
    void UnlockAchievement (int type)
    {
        string ID = string.Empty;
        if(type == 1)
        {
            ID = AchievementID_1;
        }
        if(type == 2)
        {
            ID = AchievementID_2;
        }
        if(type == 3)
        {
            ID = AchievementID_3;
        }
        if(type == 4)
        {
            ID = AchievementID_4;
        }
        if(type == 5)
        {
            ID = AchievementID_5;
        }
        if(type == 6)
        {
            ID = AchievementID_6;
        }
        if(type == 7)
        {
            ID = AchievementID_7;
        }
        if(type == 8)
        {
            ID = AchievementID_8;
        }
        if(type == 9)
        {
            ID = AchievementID_9;
        }
        if(type == 10)
        {
            ID = AchievementID_10;
        }
        if(type == 11)
        {
            ID = AchievementID_11;
        }
        if(type == 12)
        {
            ID = AchievementID_12;
        }
        if(type == 13)
        {
            ID = AchievementID_13;
        }
        if(type == 14)
        {
            ID = AchievementID_14;
        }
        if(type == 15)
        {
            ID = AchievementID_15;
        }
        if(type == 16)
        {
            ID = AchievementID_16;
        }
        if(type == 17)
        {
            ID = AchievementID_17;
        }
        if(type == 18)
        {
            ID = AchievementID_18;
        }
        if(type == 19)
        {
            ID = AchievementID_19;
        }
        if(type == 20)
        {
            ID = AchievementID_20;
        }
        if(type == 21)
        {
            ID = AchievementID_21;
        }
        if(type == 22)
        {
            ID = AchievementID_22;
        }
        if(type == 23)
        {
            ID = AchievementID_23;
        }
        
        
        // A progress of 100 means complete, which unlocks the achievement in one call.
        Social.ReportProgress(ID,100f, (bool success) => 
        {
            //handle success or failure
        });
    }
   
    void IncrementingAchievement (int type)
    {
        //Number of steps between 0 and 100
        //e.g if you have 100 steps needed to unlock an achievement then 10 steps would equal 10.0f or 10%!
        //On iPhone each call is one step, and the steps taken are kept in PlayerPrefs under the achievement's id.
        if(type == 1)
        {
            // Only iPhone takes this branch. Android, the editor and every other platform go to
            // the Play Games call below.
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so the first call stores 1.
                PlayerPrefs.SetInt(AchievementID_1, PlayerPrefs.GetInt(AchievementID_1) + 1);
                // The stored count is multiplied by 10 to give a percent. Three calls report 30,
                // and the tenth call reaches 100.
                Social.ReportProgress(AchievementID_1, PlayerPrefs.GetInt(AchievementID_1) * 10f, (bool success) => 
                                    {
                    //handle success or failure
                });
            }
            else
            {
                
                // Adds one step to the Play Games achievement. No local count is kept on this
                // path.
                PlayGamesPlatform.Instance.IncrementAchievement(AchievementID_1, 1, (bool success) => 
                                                                          {
                    //handle success or failure
                });
            }
        }
        if(type == 2)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                PlayerPrefs.SetInt(AchievementID_2, PlayerPrefs.GetInt(AchievementID_2) + 1);
                // The multiplier is 1, so each call adds one percent and 100 calls complete the
                // achievement.
                Social.ReportProgress(AchievementID_2, PlayerPrefs.GetInt(AchievementID_2) * 1f, (bool success) => 
                                    {
                    //handle success or failure
                });
            }
            else
            {
                
                PlayGamesPlatform.Instance.IncrementAchievement(AchievementID_2, 1, (bool success) => 
                                                                          {
                    //handle success or failure
                });
            }
        }
        if(type == 3)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                PlayerPrefs.SetInt(AchievementID_3, PlayerPrefs.GetInt(AchievementID_3) + 1);
                // The multiplier is 0.1, so 50 calls report 5 percent and 1000 calls reach 100.
                Social.ReportProgress(AchievementID_3, PlayerPrefs.GetInt(AchievementID_3) * 0.1f, (bool success) => 
                                    {
                    //handle success or failure
                });
            }
            else
            {
                
                PlayGamesPlatform.Instance.IncrementAchievement(AchievementID_3, 1, (bool success) => 
                                                                          {
                    //handle success or failure
                });
            }
        }
    }
    
    // The following logic will post a leaderboard score for the leaderboardID provided.
    void PostLeaderboardScore (int Score)
    {
        // Only Android posts to the Android leaderboard. Every other platform, iPhone included,
        // posts to the iOS ID.
        if(Application.platform == RuntimePlatform.Android)
        {
            // The int score widens to the long that ReportScore takes. The callback only logs the
            // outcome.
            Social.ReportScore(Score, AndroidleaderboardID, (bool success) => 
                                    {
                if(success)
                {
                    Debug.Log("ReportScore Success");
                }
                else
                {
                    Debug.Log("ReportScore failed for some reason");
                    
                }
            });
        }
        else
        {
            Social.ReportScore(Score, iOSleaderboardID, (bool success) => 
                                    {
                if(success)
                {
                    Debug.Log("ReportScore Success");
                }
                else
                {
                    Debug.Log("ReportScore failed for some reason");
                    
                }
            });
        }
    }
    
    void ShowLeaderboard()
    {
        // On iPhone the generic leaderboard screen opens. Elsewhere Play Games is asked for the
        // single leaderboard with the Android ID.
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(AndroidleaderboardID);
        }
    }
    
    void ShowAchievement()
    {
        // This goes through the active social platform, which is Play Games on Android once Start
        // has run.
        Social.ShowAchievementsUI();
    }
}
#endregion
