/*
 * When the gate first falls to the balloon's height or below, isPass latches so this runs only
 * once. GameManage then advances, makes the next gate and waits, and the panel shows nowGateId +
 * 1.
 */
using UnityEngine;

//出口预制体根节点上的出口信息
public class GateItem : MonoBehaviour
{
    //出口在goList中的序号
    public int id;
    //稀有度等级
    public int level;
    //本轮中的出口序号
    public int gateId;
    bool isPass;

    void Update()
    {
        //出口落过气球后，进入下一个出口，旧出口稍后销毁
        if (!isPass && transform.position.y <= GameManage.Instance.Balloon.transform.position.y)
        {
            isPass = true;
            GameManage.Instance.GateUp();
            GameManage.Instance.CreateGate();
            GameManage.Instance.isWait = true;
            GamePnlScoreTxt.Instance.ChangeGateShow(GameManage.Instance.nowGateId + 1);
        }
    }
}
