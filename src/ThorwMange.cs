/*
 * Launches a pooled object named Name from this object's position while the StaticSpawn on the
 * nearby StaticObject has isUse set. waitTimer counts up to waitTime. Each throw pushes the object
 * by throwDir * 10 and blocks further throws for rateTime seconds.
 */
using UnityEngine;

public class ThorwMange : MonoBehaviour
{
    public GameObject staticObj;
    public float waitTime = 2;
    public float rateTime = 1;

    private bool isThrow;
    private float timer;
    private float waitTimer;

    public Vector2 throwDir;

    public string Name;

    void Start()
    {
        // Uses StaticObject under the grandparent when it exists and falls back to the one under
        // the parent.
        if (!transform.parent.parent.transform.Find("StaticObject"))
        {
            staticObj = transform.parent.transform.Find("StaticObject").gameObject;
        }
        else
        {
            staticObj = transform.parent.parent.transform.Find("StaticObject").gameObject;
        }
        
    }

    void Update()
    {
        if (isThrow)
        {
            timer += Time.deltaTime;
            if (timer >= rateTime)
            {
                timer = 0;
                isThrow = false;
            }
        }

        if (staticObj.GetComponent<StaticSpawn>().isUse && !isThrow)
        {
            // waitTimer is never reset, so only the first throw waits waitTime; later throws
            // follow every rateTime.
            waitTimer += Time.deltaTime;
            if (waitTimer >= waitTime && !isThrow)
            {
                isThrow = true;
                var obj = ShotPool.Instance.Spawn(Name, Quaternion.identity, gameObject);
                obj.GetComponent<Rigidbody2D>().AddForce(throwDir * 10);
            }
        }
    }
}
