/*
 * Deactivates an object and moves it to the origin once it leaves the play area, measured against
 * GameManage.Instance.sPos cached in Start. Objects named Dart(Clone) get a wider horizontal
 * margin.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Enable : MonoBehaviour
{
    public Vector2 startPos;
    private Vector3 sPos;

    private void Start()
    {
        sPos = GameManage.Instance.sPos;
    }
    private void Update()
    {
        // With sPos.x at 3, ordinary objects are disabled beyond x 6 on either side, and darts
        // only beyond x 15.
        if (transform.position.x > Mathf.Abs(2*sPos.x))
        {
            if (gameObject.name != "Dart(Clone)")
            {
                // Position is reset before deactivation, so the object sits at the origin if it is
                // enabled again without being moved.
                transform.position = Vector2.zero;
                gameObject.SetActive(false);
            }
            else
            {
                if (transform.position.x > Mathf.Abs(5*sPos.x))
                {
                    transform.position = Vector2.zero;
                    gameObject.SetActive(false);
                }

            }
        }
        if (transform.position.x < -Mathf.Abs(2 * sPos.x))
        {
            if (gameObject.name != "Dart(Clone)")
            {
                transform.position = Vector2.zero;
                gameObject.SetActive(false);
            }
            else
            {
                if (transform.position.x<-Mathf.Abs(5*sPos.x))
                {
                    transform.position = Vector2.zero;
                    gameObject.SetActive(false);
                }

            }

        }
        // Below -1.2 times the absolute sPos.y, every object is disabled, darts included, since
        // their inner test repeats the outer one.
        if (transform.position.y < -1.2f*Mathf.Abs(sPos.y))
        {
            if (gameObject.name != "Dart(Clone)")
            {
                transform.position = Vector2.zero;
                gameObject.SetActive(false);
            }
            else
            {
                if (transform.position.y<-1.2f*Mathf.Abs(sPos.y))
                {
                    transform.position = Vector2.zero;
                    gameObject.SetActive(false);
                }

            }

        }
    }
}
