/*
 * Rewrites its Text every frame from GameManage: the attempt count if isAttempt, else stage
 * progress such as 3/40 if isLevel, else the current score; isAttempt wins when both are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelText : MonoBehaviour
{
    public bool isLevel;
    public bool isAttempt;
    Text tipMes;
    // Use this for initialization
    void Start()
    {
        tipMes = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        //关卡进度
        if (isAttempt)
        {
            tipMes.text = GameManage.Instance.AttemptTime + string.Empty;
        }
        else if (isLevel)
            tipMes.text = (GameManage.Instance.nowGateId + 1) + "/" + GameManage.Instance.totalGate;
        //手机得分
        else
            tipMes.text = GameManage.Instance.sorce + string.Empty;
    }
}
