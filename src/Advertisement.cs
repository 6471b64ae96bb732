/*
 * Forwards ad, rating, analytics and ad-initialisation requests from Unity to same-named Java
 * methods on the current Android activity. The instance is created lazily the first time Instance
 * is read, attached to its own GameObject, and kept across scene loads. Creation also caches the
 * activity reference, which every forwarding method needs. Throttled interstitials and reward
 * callbacks share one timestamp, so a reward also delays the next throttled interstitial.
 */
using UnityEngine;

public class Advertisement : MonoBehaviour
{
    private Advertisement(){}

    private static readonly object syncObject = new object();
    private static Advertisement advertisement;

    public static Advertisement Instance {
        get {
            // The outer check skips the lock once the instance exists; the inner check stops two
            // threads from both creating one.
            if (advertisement == null) {
                lock (syncObject) {
                    if (advertisement == null) {
                        var gameObject = new GameObject("Advertisement");
                        advertisement = gameObject.AddComponent<Advertisement>();
                        // This must run before any forwarding method, because each of them calls
                        // into currentActivity.
                        advertisement.CreateAndroidReference();
                        // Keeps the object, and so the cached instance, alive when scenes change.
                        GameObject.DontDestroyOnLoad(gameObject);
                    }
                }
            }

            return advertisement;
        }
    }

    /// <summary>
    /// The minimum number of seconds between two throttled interstitials.
    /// </summary>
    private const int FULLSCREENAD_DURATION = 50;
    float _fullScreenAD_Duration;
    /// <summary>
    /// Stored as whole seconds and starts at 0, so the first throttled interstitial needs 50
    /// seconds since startup.
    /// </summary>
    int _lastFullScreenADPlayTime;

    public delegate void RewardedDelegate(string message);
    public AndroidJavaClass jc;
    public AndroidJavaObject currentActivity;
    public RewardedDelegate rewardedDelegate;

    //将Android相关变量初始化
    public void CreateAndroidReference() {
    	Debug.Log("******创建android引用");
        // The activity is read from UnityPlayer's static currentActivity field.
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /*---------------严肃的无耻下作分界线----下面为功能模块--------------*/

    //---------------------显示广告处理开始--------------------------
    //显示广告处理
    public void ShowAdmobBar() {
        Debug.Log("******显示Admob条形广告");
        currentActivity.Call("ShowAdmobBar");
    }

    public void HideAdmobBar() {
        Debug.Log("******隐藏Admob条形广告");
        currentActivity.Call("HideAdmobBar");
    }

    public void ShowAdmobRect() {
        Debug.Log("******显示Admob方形广告");
        currentActivity.Call("ShowAdmobRect");
    }

    public void HideAdmobRect() {
        Debug.Log("*******隐藏Admob方形广告");
        currentActivity.Call("HideAdmobRect");
    }

    public void ShowInterstitialInDuration() {
        // For example, with the last play at 100 and a time of 130.4, the gap is 30.4, so the ad
        // is skipped; at 150.0 it shows and the time becomes 150.
        _fullScreenAD_Duration = Time.realtimeSinceStartup - _lastFullScreenADPlayTime;
        if (_fullScreenAD_Duration >= FULLSCREENAD_DURATION) {
            Debug.Log("UNITY******显示inDuration插页广告");
            _lastFullScreenADPlayTime = (int)Time.realtimeSinceStartup;
            currentActivity.Call("ShowInterstitial");
        }
    }

    public void ShowInterstitial() {
        Debug.Log("******立刻显示插页广告");
        currentActivity.Call("ShowInterstitial");
    }

    public void ShowRewardedVideo() {
        Debug.Log("******显示奖励视频");
        currentActivity.Call("ShowRewardedVideo");
    }

    //Chartboost没有非激励型视频播放，使用插页广告替换
    public void ShowChartboostInterstitial() {
        Debug.Log("******显示Chartboost插页广告");
    }



    public void ShowRateApp() {
        Debug.Log("******显示评价界面");
        currentActivity.Call("ShowRateApp");
    }
    //---------------------显示广告处理结束--------------------------

    //---------------------Flurry统计分析开始--------------------------
    //Flurry统计分析
    public void FlurryLogEvent(int index) {
        Debug.Log("******Flurry统计分析");
        currentActivity.Call("FlurryLogEvent", index);
    }
    //---------------------Flurry统计分析结束--------------------------
    //广告SDK游戏中初始化
    public void InitAdsInGame() {
        Debug.Log("******在游戏中初始化广告，用于提高启动速度");
        currentActivity.Call("InitAdsInGame");
    }

    //可选代码段，更新一些回调变量信息
    public void UpdateReward(string message) {
        Debug.Log("******收到：" + message);
        // The timer is reset only when a delegate is subscribed; otherwise the message is just
        // logged.
        if (rewardedDelegate != null) {
            rewardedDelegate(message);
            _lastFullScreenADPlayTime = (int)Time.realtimeSinceStartup;
        }
    }

    //---------------------Google Play游戏服务开始--------------------------
    public void SubmitScore(int type, int score) {
        Debug.Log("******提交分数到排行榜 类型： " + type + " 分数：" + score);
    }

    public void ShowLeaderboard(int type) {
        Debug.Log("******显示排行榜 类型： " + type);
    }
    //---------------------Google Play游戏服务结束--------------------------
}
