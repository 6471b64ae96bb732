/*
 * Fires pooled projectiles from a gate once its StaticSpawn becomes active. Timings shrink in
 * proportion to GameManage.speed on enable; Update then waits waitTime, fires, and after each
 * cooldown of time seconds fires again until totalTime runs out. Throw shots get a force and light
 * gravity; Other shots are rotated to face their direction and given a fixed velocity.
 */
using UnityEngine;

//每个气球的发射间隔有一定程度
public class ShotManage : MonoBehaviour {

    #region 声明
    public bool isShot;
    //计时时间
    public float time = 2;
    //速度
    public float speed = 2;
    //等待时间
    public float waitTime = 2;
    //计时器
    float timer;
    public Vector2 shotDirection;
    public float force = 10;
    public float totalTime = 6;
    //发射计时
    float waitTimer;
    public string Name;
    //箭箭颜色
    public int arrowId = 1;
    //静态对象
    public GameObject staticObj;
    //射击类型
    public Type shotType;
    #endregion

    private void OnEnable()
    {
        //速度改变
        speed = GameManage.speed;
        // Divides by speed/2, so at turn 2 (speed 4) totalTime 6 becomes 3 and the other times
        // halve; at speed 2 nothing changes.
        totalTime /= speed / 2;
        waitTime /= speed / 2;
        time /= speed / 2;
    }

    // Use this for initialization
    void Start () {
        //父对象有StaticObject则是Dynamic则为静态对象生成对象
        if (!transform.parent.parent.transform.Find("StaticObject"))
        {
            // Grandparent without StaticObject: use the parent's, and scale x by the screen's
            // width/height ratio over 0.5625.
            staticObj = transform.parent.transform.Find("StaticObject").gameObject;
            transform.position = new Vector3(transform.position.x * GameManage.Instance.rat / 0.5625f, transform.position.y, 1);
        }
        else
        {
            staticObj = transform.parent.parent.transform.Find("StaticObject").gameObject;
        }
    }
	
	// Update is called once per frame
	void Update () {

        if (isShot)
        {
            timer += Time.deltaTime;
            if (timer >= time)
            {
                timer = 0;
                //等待下次射击
                isShot = false;
            }
        }
        if (staticObj.GetComponent<StaticSpawn>().isUse)
        {
            totalTime -= Time.deltaTime;
            if (totalTime > 0)
            {
                // waitTimer is never reset, so after the first shot only the cooldown spaces the
                // shots.
                waitTimer += Time.deltaTime;
                //根据气球是否生成以及开始计时时间来创建
                if (waitTimer >= waitTime&&isShot==false)
                {
                    //射击类型 throw和other
                    if (shotType == Type.Throw)
                    {
                        GameObject go = ShotPool.Instance.Spawn(Name, Quaternion.identity, gameObject);
                        go.GetComponent<Rigidbody2D>().AddForce(shotDirection * force);
                        go.GetComponent<Rigidbody2D>().gravityScale = 0.2f;
                    }
                    else if (shotType == Type.Other)
                        ShotOther(Name, shotDirection);
                    isShot = true;
                }
            }
        }

    }

    //射击其他物体
    public void ShotOther(string name,Vector2 direction)
    {
        //计算角度
        GameObject go = ShotPool.Instance.Spawn(name, Quaternion.Euler(new Vector3(0, 0, -VectorAngle(Vector2.up, direction))), gameObject);
        // arrowId 0 keeps the prefab's own sprite.
        if (arrowId != 0)
            go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Arrow/a_0" + arrowId);
        Rigidbody2D rg2d = go.GetComponent<Rigidbody2D>();
        // Velocity is the direction vector itself, so its length sets the speed; with gravity off
        // the shot flies straight.
        rg2d.velocity = direction;
        rg2d.gravityScale = 0;
    }

    #region 工具方法
    /// <summary>
    /// Returns degrees from from to to, negative when counterclockwise; ShotOther negates it, so a
    /// direction of (-1, 0) rotates the shot +90 degrees and its up axis points left.
    /// </summary>
    public float VectorAngle(Vector2 from, Vector2 to)
    {
        float angle;
        Vector3 cross = Vector3.Cross(from, to);
        angle = Vector2.Angle(from, to);
        return cross.z > 0 ? -angle : angle;
    }
    #endregion
}
