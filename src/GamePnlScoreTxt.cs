/*
 * Writes the number it is given as text into the Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

//游戏面板上的出口显示
public class GamePnlScoreTxt : SingletonBehaviour<GamePnlScoreTxt>
{
    public void ChangeGateShow(int gate)
    {
        GetComponent<Text>().text = gate + string.Empty;
    }
}
