/*
 * Carries button presses from the UI into GameManage and, while enabled, answers GameMessager's
 * static events by showing the revive or game-over panel.
 */
using UnityEngine;

//UI通知游戏，按钮调用的处理方法
public class UIMessager : MonoBehaviour
{
    public delegate void SucceedReviving();

    public static event SucceedReviving SucceedRevivingEvent;

    public GameObject revivePanel;
    public GameObject gameOverPanel;

    /// <summary>
    /// The static events are joined here and left in OnDisable, so a disabled component stops
    /// reacting to them.
    /// </summary>
    private void OnEnable()
    {
        GameMessager.TryToReviveEvent += ShowRevivePanel;
        GameMessager.GameOverEvent += ShowGameOverPanel;
    }

    private void OnDisable()
    {
        GameMessager.TryToReviveEvent -= ShowRevivePanel;
        GameMessager.GameOverEvent -= ShowGameOverPanel;
    }

    //开始按钮（开始界面和结束界面）
    public void UIToGame_StartGame()
    {
        gameOverPanel.SetActive(false);
        GameManage.Instance.gameStatus = gameStatus.Run;
        GameManage.Instance.ResetGame(false);
        GameManage.Instance.GameSource(1);
    }

    //复活按钮：观看奖励视频
    public void UIToGame_Revive()
    {
        GameManage.Instance.gameStatus = gameStatus.WatchAD;
        Advertisement.Instance.ShowRewardedVideo();
        // The delegate is set after the video is requested, so it catches a reward that arrives
        // later, not one delivered during ShowRewardedVideo itself.
        Advertisement.Instance.rewardedDelegate = FinishReviveVideo;
    }

    //放弃复活
    public void UIToGame_GiveUp()
    {
        GameManage.Instance.GameOver();
    }

    private void FinishReviveVideo(string s)
    {
        revivePanel.SetActive(false);
        GameManage.Instance.gameStatus = gameStatus.Run;
        // Revival calls ResetGame(true), unlike the start button, which calls ResetGame(false).
        GameManage.Instance.ResetGame(true);
        if (SucceedRevivingEvent != null)
        {
            SucceedRevivingEvent();
        }
    }

    void ShowRevivePanel()
    {
        revivePanel.SetActive(true);
    }

    void ShowGameOverPanel()
    {
        revivePanel.SetActive(false);
        gameOverPanel.SetActive(true);
        GameManage.Instance.GameSource(2);
    }
}
