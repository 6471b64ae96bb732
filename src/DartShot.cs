/*
 * Fires prefab projectiles along a set of control points once the nearby StaticSpawn reports
 * isUse. OnEnable scales the timings by the global speed, and Start finds the StaticObject in the
 * hierarchy. Update then runs a start delay, a cooldown between shots and an overall firing
 * window. Each spawned BeraMove is given the path and its travel time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins;
public class DartShot : MonoBehaviour
{
    public GameObject staticObject;
    public GameObject prefab;
    private float timer;
    public float rateTime;
    private bool isShot;
    public Transform []controlPoints;
    public float totalTime = 4f;
    public float waitTime = 1f;
    public bool isDown = false;
    private float speed = 2f;
    private float playTime = 7f;
    /// <summary>
    /// Divides the three timings by half the global speed. With speed 4 they are halved, so
    /// totalTime 4 becomes 2 and playTime 7 becomes 3.5.
    /// </summary>
    private void OnEnable()
    {
        speed = GameManage.speed;
        totalTime /= speed/2;
        waitTime /= speed/2;
        playTime /= speed/2;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Looks for a child named StaticObject under the parent, then under the grandparent, then
        // under the great-grandparent, and takes the first match.
        if (!transform.parent.transform.Find("StaticObject"))
        {
            if (!transform.parent.parent.transform.Find("StaticObject"))
            {
                staticObject = transform.parent.parent.parent.transform.Find("StaticObject").gameObject;
            }else
            staticObject = transform.parent.parent.transform.Find("StaticObject").gameObject;
        }
        else
        staticObject = transform.parent.transform.Find("StaticObject").gameObject;

    }

    // Update is called once per frame
    void Update()
    {
        if (isDown)
        {
            transform.position -= new Vector3(0,1,0)*2*Time.deltaTime;
        }
        if (isShot)
        {
            timer += Time.deltaTime;
            // Cooldown between shots: with rateTime 0.5, isShot clears half a second after a shot,
            // which allows the next one.
            if (timer >= rateTime)
            {
                timer = 0;
                isShot = false;
            }
            playTime -= Time.deltaTime;
        }
        if (staticObject.GetComponent<StaticSpawn>().isUse && !isShot)
        {
            waitTime -= Time.deltaTime;
            playTime -= Time.deltaTime;
            // Once the delay has passed, playTime drops twice per frame, so the firing window ends
            // sooner than its set value. No shot is made once playTime reaches zero.
            if (waitTime <= 0)
            {
                playTime -= Time.deltaTime;
                if (playTime > 0)
                {
                    var obj = Instantiate(prefab, controlPoints[0].position, Quaternion.identity, transform);
                    obj.GetComponent<BeraMove>().controlPoints = controlPoints;
                    obj.transform.localPosition = Vector2.zero;
                    obj.GetComponent<BeraMove>().isMove = true;
                    obj.GetComponent<BeraMove>().totalTime = totalTime;
                    isShot = true;
                }
            }

        }
    }
}
