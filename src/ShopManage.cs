/*
 * Drives a skin shop screen. Start builds balloonDict from a fixed skin 1 plus entries parsed from
 * the skinMes text asset, then shows the skin at skinIndex. The left and right buttons cycle
 * skinIndex through 1..totalIndex, wrapping at both ends, and each change calls ChangeSkin.
 * ChangeSkin swaps the sprites and sets up the unlock text, progress slider and select button from
 * the skin's type. Select hands the choice to GameManage, and a finished rewarded video increments
 * the watch count and redraws the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopManage : MonoBehaviour
{
    public Button btnSelect;
    public Image BalloonHead;
    public Image BalloonRope;
    public int skinIndex;
    public int totalIndex;
    public Text bTargetUI;
    public Text sTargetUI;
    public Slider targetSlider;

    public TextAsset skinMes;
    public GameObject progress;
    public GameObject watchAD;

    public Dictionary<int, Balloon> balloonDict = new Dictionary<int, Balloon>();

    /// <summary>
    /// One skin entry; type picks the unlock rule used by ChangeSkin (0 free, 1 best score, 2 best
    /// level, 3 attempts, 4 videos watched), and targetText is the number to reach.
    /// </summary>
    public class Balloon
    {
        public int id;
        public int type;
        public int targetText;
    }

    public delegate void FinishRewardEvent();

    public static event FinishRewardEvent FinishReward;

    private void Start()
    {
        skinIndex = PlayerPrefs.GetInt("skinIndex");
        //默认第一个皮肤
        Balloon b1 = new Balloon();
        b1.id = 1;
        b1.type = 0;
        balloonDict.Add(1, b1);
        //剩余皮肤信息
        string[] msAll = skinMes.text.Split('|');
        foreach (var ms in msAll)
        {
            string[] itemMs = ms.Split(' ');
            Balloon balloon = new Balloon();
            balloon.id = int.Parse(itemMs[0]);
            balloon.type = int.Parse(itemMs[1]);
            balloon.targetText = int.Parse(itemMs[2]);
            balloonDict.Add(int.Parse(itemMs[0]), balloon);
        }
        ChangeSkin();
    }

    void Update()
    {

    }

    /// <summary>
    /// Steps back one skin, wrapping from 1 to totalIndex; every index in 1..totalIndex needs an
    /// entry in balloonDict, or the lookup in ChangeSkin throws.
    /// </summary>
    public void BtnLeft()
    {
        if (skinIndex > 1)
        {
            skinIndex--;
        }
        else
        {
            skinIndex = totalIndex;
        }
        ChangeSkin();
    }

    public void BtnRight()
    {
        if (skinIndex < totalIndex)
        {
            skinIndex++;
        }
        else
        {
            skinIndex = 1;
        }
        ChangeSkin();
    }

    /// <summary>
    /// Acts only when the shown skin differs from the saved PlayerPrefs value; it then passes the
    /// index to GameManage and locks the button as selected.
    /// </summary>
    public void Select()
    {
        if (PlayerPrefs.GetInt("skinIndex") != skinIndex)
        {
            GameManage.Instance.SkinIndex = skinIndex;
            btnSelect.interactable = false;
            btnSelect.transform.Find("Text").GetComponent<Text>().text = GameLanage.Instance.GetTextForValue("selected");
        }
    }


    public void ChangeSkin()
    {
        BalloonHead.sprite = Resources.Load<Sprite>("Balloon/q" + skinIndex);
        // Skin 1 uses rope sprite r2 and every other skin uses r1.
        BalloonRope.sprite = skinIndex == 1 ? Resources.Load<Sprite>("Balloon/r2") : Resources.Load<Sprite>("Balloon/r1");
        // Resets the ad button, progress bar and select button to their defaults before the type
        // switch adjusts them.
        watchAD.SetActive(false);
        progress.SetActive(true);
        btnSelect.gameObject.SetActive(true);
        var b = balloonDict[skinIndex];
        // In types 1 to 4, Unlock also sets whether the button is interactable and caps the shown
        // progress at the target; e.g. best score 80 against target 50 shows 50/50, while the
        // slider value 1.6 is clamped by the Slider to its maximum.
        switch (b.type)
        {
            // A free skin is always selectable and shows no progress.
            case 0:
                btnSelect.interactable = true;
                bTargetUI.text = string.Empty;
                sTargetUI.text = string.Empty;
                progress.SetActive(false);
                break;
            case 1:
                bTargetUI.text = GameLanage.Instance.GetTextForValue("Achieve") + b.targetText + GameLanage.Instance.GetTextForValue("points");
                sTargetUI.text = Unlock(b.targetText, PlayerPrefs.GetInt("BestScore")) + "/" + b.targetText;
                targetSlider.value = PlayerPrefs.GetInt("BestScore") * 1f / b.targetText;
                break;
            case 2:
                bTargetUI.text = GameLanage.Instance.GetTextForValue("Achieve") + GameLanage.Instance.GetTextForValue("Level") + b.targetText;
                sTargetUI.text = Unlock(b.targetText, PlayerPrefs.GetInt("BestLevel")) + "/" + b.targetText;
                targetSlider.value = PlayerPrefs.GetInt("BestLevel") * 1f / b.targetText;
                break;
            case 3:
                bTargetUI.text = GameLanage.Instance.GetTextForValue("Attempt") + b.targetText + GameLanage.Instance.GetTextForValue("Times");
                sTargetUI.text = Unlock(b.targetText, PlayerPrefs.GetInt("Attempt")) + "/" + b.targetText;
                targetSlider.value = PlayerPrefs.GetInt("Attempt") * 1f / b.targetText;
                break;
            case 4:
                bTargetUI.text = GameLanage.Instance.GetTextForValue("Watch") + b.targetText + GameLanage.Instance.GetTextForValue("Videos");
                sTargetUI.text = Unlock(b.targetText, PlayerPrefs.GetInt("WatchTime")) + "/" + b.targetText;
                // Until enough videos are watched, the watch-ad button takes the place of the
                // select button.
                if (b.targetText > PlayerPrefs.GetInt("WatchTime"))
                {
                    watchAD.SetActive(true);
                    btnSelect.gameObject.SetActive(false);

                }
                else
                {
                    watchAD.SetActive(false);
                    btnSelect.gameObject.SetActive(true);
                }
                targetSlider.value = PlayerPrefs.GetInt("WatchTime") * 1f / b.targetText;
                break;
        }

        // Runs after the switch so the skin already in use always shows disabled and labelled as
        // selected, overriding what Unlock set.
        if (GameManage.Instance.SkinIndex == skinIndex)
        {
            btnSelect.interactable = false;
            btnSelect.transform.Find("Text").GetComponent<Text>().text = GameLanage.Instance.GetTextForValue("selected");
        }
        else
        {
            btnSelect.transform.Find("Text").GetComponent<Text>().text = GameLanage.Instance.GetTextForValue("select");
        }
    }

    /// <summary>
    /// Returns the progress to display, capped at max, and enables the select button only when now
    /// reaches max; e.g. max 5 and now 3 returns 3 and disables it.
    /// </summary>
    private int Unlock(int max, int now)
    {
        if (now >= max)
        {
            btnSelect.interactable = true;
            return max;
        }
        else
        {
            btnSelect.interactable = false;
            return now;
        }
    }


    /// <summary>
    /// Starts a rewarded video and sets FinishVideoReward as the rewardedDelegate that receives its
    /// result.
    /// </summary>
    public void OnWatchVideoGetCoinBtnClick()
    {
        Advertisement.Instance.ShowRewardedVideo();
        Advertisement.Instance.rewardedDelegate = FinishVideoReward;
    }

    /// <summary>
    /// 玩家观看视频广告后，给予的回调
    /// </summary>
    private void FinishVideoReward(string s)
    {
        // Raises the watch count through GameManage, then redraws so a type 4 skin reflects it;
        // ChangeSkin reads the count back from the PlayerPrefs key WatchTime.
        GameManage.Instance.WatchTime++;
        ChangeSkin();



    }
}
