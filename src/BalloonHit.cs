/*
 * Each 2D collision the balloon enters counts as a GameManage hit unless the other object is
 * GameManage's player.
 */
using UnityEngine;

//气球的碰撞交给GameManage
public class BalloonHit : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D col)
    {
        //护盾不是障碍物
        if (col.gameObject != GameManage.Instance.player)
        {
            GameManage.Instance.HitBalloon();
        }
    }
}
