/*
 * Once its StaticSpawn is active and waitTime has passed, turns at 100 degrees per second in the
 * sign of needAngle until the summed angle reaches needAngle; -90 takes about 0.9 s clockwise, and
 * 0 never turns.
 */
using UnityEngine;

public class StaticManage : MonoBehaviour
{

    #region 声明
    public float needAngle;
    float angle;
    public float waitTime;
    float timer;
    public GameObject staticOb;//静态对象
    #endregion

    // Use this for initialization
    void Start () {
        staticOb = transform.parent.parent.transform.Find("StaticObject").gameObject;
    }
    // Update is called once per frame
    void Update()
    {
        //判断静态对象是否已经生成
        if (staticOb.GetComponent<StaticSpawn>().isUse)
        {
            timer += Time.deltaTime;
            if (timer > waitTime && Mathf.Abs(needAngle) > Mathf.Abs(angle))
            {
                angle += Time.deltaTime * 100 * needAngle / (Mathf.Abs(needAngle));
                transform.Rotate(Time.deltaTime * 100 * needAngle / (Mathf.Abs(needAngle)) * Vector3.forward);
            }
        }

    }

    private void OnCollisionEnter2D(Collision2D col)
    {
    }
}
