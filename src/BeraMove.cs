/*
 * Once isMove is set, moves its object along the curve of controlPoints over totalTime seconds,
 * stops at the end point and clears isMove.
 */
using UnityEngine;

//沿贝塞尔曲线移动（飞镖）
public class BeraMove : MonoBehaviour
{
    public Transform[] controlPoints;
    public bool isMove;
    public float totalTime = 4f;
    float timer;

    void Update()
    {
        if (isMove)
        {
            timer += Time.deltaTime;
            float t = Mathf.Clamp(timer / totalTime, 0, 1);
            transform.position = Bezier(t);
            if (t >= 1)
            {
                isMove = false;
            }
        }
    }

    //控制点在t处的贝塞尔曲线点
    Vector3 Bezier(float t)
    {
        // The points are read every frame, and neighbours are blended by t until one point is
        // left; with three points at t 0.5 the result is P0/4 + P1/2 + P2/4.
        Vector3[] p = new Vector3[controlPoints.Length];
        for (int i = 0; i < p.Length; i++)
        {
            p[i] = controlPoints[i].position;
        }
        for (int n = p.Length - 1; n > 0; n--)
        {
            for (int i = 0; i < n; i++)
            {
                p[i] = p[i] + (p[i + 1] - p[i]) * t;
            }
        }
        return p[0];
    }
}
