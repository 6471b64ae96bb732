/*
 * Plays an attached DOTweenPath once, after waitTime has run out from the moment the grandparent's
 * StaticObject reports isUse. The collider is enabled at that point, and any 2D collision kills
 * the path tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins;
public class DotweenPlay : MonoBehaviour
{
    private bool isPlay = false;
    DOTweenPath path;
    public float waitTime;
    // Start is called before the first frame update
    void Start()
    {
        path = GetComponent<DOTweenPath>();

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.parent.parent.transform.Find("StaticObject").GetComponent<StaticSpawn>().isUse && !isPlay)
        {
            waitTime -= Time.deltaTime;
            if (waitTime <= 0)
            {
                GetComponent<PolygonCollider2D>().enabled = true;
                // isPlay keeps the delay and the restart from running again on later frames.
                isPlay = true;
                path.DORestart(true);
                path.DOPlay();
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        path.DOKill();
    }
}
