/*
 * While enabled, listens for the revive prompt event and fills its Text with localized attempt and
 * score labels, the saved attempt count (-1 when none is stored) and the saved score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NowScore : MonoBehaviour
{
    private void OnEnable()
    {
        GameMessager.TryToReviveEvent += UpdateNowScoreText;
    }
    private void OnDisable()
    {
        GameMessager.TryToReviveEvent -= UpdateNowScoreText;
    }

    void UpdateNowScoreText()
    {
        GetComponent<Text>().text = GameLanage.Instance.GetTextForValue("attempt") + " " + PlayerPrefs.GetInt("Attempt", -1).ToString() + " "+ GameLanage.Instance.GetTextForValue("score") + " " + GameManage.Instance.GameScore;
    }
}
