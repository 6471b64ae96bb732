/*
 * Moves and animates an obstacle while the game is in the Run state: it either falls at the global
 * speed or spins in place, and it can orbit its parent. Three triggered effects (shake animation,
 * push away from the parent, push away from mid) wait for the great-grandparent's StaticObject to
 * report isUse, then count down waitTime. Collisions and Down() switch the Rigidbody2D to a light
 * gravity.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins;
public class DyDown : MonoBehaviour
{
    public bool isDown = true;
    public bool isRote = false;
    public bool stopRote = true;
    public bool isleft = false;
    public bool isRao = false;
    public bool isShake = false;
    public float waitTime = 0;
    public float speed = 2;
    public bool isBoom = false;
    public bool isBoom2 = false;
    public Transform mid;
    private void OnEnable()
    {
        speed =GameManage.speed;
    }
    // Update is called once per frame
    void Update()
    {
        if (GameManage.Instance.gameStatus == gameStatus.Run)
        {
            if (isDown)
            {
                transform.position -= new Vector3(0, 1, 0) * speed * Time.deltaTime;
                if (isRote)
                {
                    transform.Rotate(Vector3.forward * Time.deltaTime * 300);
                }

            }
            else
            {
                if (isRote)
                {
                    if (isleft)
                    {
                        transform.Rotate(Vector3.forward * Time.deltaTime * 200);
                    }
                    if (!isleft)
                    {
                        transform.Rotate(Vector3.forward * Time.deltaTime * -200);
                    }
                    if (isRao)
                    {
                        // Orbits the parent by a fixed 6 degrees per frame, so the orbit speed
                        // depends on the frame rate rather than on deltaTime.
                        transform.RotateAround(transform.parent.position, Vector3.forward, 6f);
                    }
                }
            }
            // The three effects share one waitTime, and each enabled effect subtracts deltaTime in
            // the same frame, so two active flags count it down twice as fast.
            if (isShake && transform.parent.parent.parent.transform.Find("StaticObject").GetComponent<StaticSpawn>().isUse)
            {
                waitTime -= Time.deltaTime;
                if (waitTime <= 0)
                {
                    GetComponent<Animator>().enabled = true;
                }
            }
            if (isBoom && transform.parent.parent.parent.transform.Find("StaticObject").GetComponent<StaticSpawn>().isUse)
            {
                waitTime -= Time.deltaTime;
                if (waitTime <= 0)
                {
                    isRao = false;
                    // Force is proportional to the offset from the parent: a piece 0.5 units away
                    // gets a push of 250, so farther pieces fly harder. Clearing isBoom makes this
                    // a single impulse.
                    GetComponent<Rigidbody2D>().AddForce((transform.position - transform.parent.position)*500);
                    isBoom = false;
                }
            }
            if (isBoom2 && transform.parent.parent.parent.transform.Find("StaticObject").GetComponent<StaticSpawn>().isUse)
            {
                waitTime -= Time.deltaTime;
                if (waitTime <= 0)
                {
                    // Stops the parent's spin before pushing outward from mid, with a much weaker
                    // factor of 5.
                    transform.parent.GetComponent<DyDown>().isRote = false;
                    isRao = false;
                    GetComponent<Rigidbody2D>().AddForce((transform.position - mid.position)*5);
                    isBoom2 = false;
                }
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (isRote)
        {
            // Only a rotating object reacts: it gets gravity 0.2, and it keeps spinning afterwards
            // when stopRote is false.
            GetComponent<Rigidbody2D>().gravityScale = 0.2f;
            if (stopRote)
            {
                isRote = false;
            }

        }
    }
    public void Down()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0.2f;
    }
}
