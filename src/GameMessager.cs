/*
 * Raises the game's two static events, the revive offer and game over, through its singleton; each
 * fires only if something, such as UIMessager, has subscribed.
 */
using UnityEngine;

//游戏通知UI
public class GameMessager : SingletonBehaviour<GameMessager>
{
    public delegate void GameEvent();

    public static event GameEvent TryToReviveEvent;
    public static event GameEvent GameOverEvent;

    public void GameToUI_TryToRevive()
    {
        if (TryToReviveEvent != null)
        {
            TryToReviveEvent();
        }
    }

    public void GameToUI_GameOverEvent()
    {
        if (GameOverEvent != null)
        {
            GameOverEvent();
        }
    }
}
