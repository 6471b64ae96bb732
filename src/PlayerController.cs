/*
 * Moves the collision point by dragging: while the status is Run and the pointer is held, each
 * physics step moves the body by the pointer's world-space change since the last step, so it
 * follows relative motion instead of jumping to the finger. Moves go through MovePosition after
 * clamping to the screen bounds from GameManage.sPos, and velocity is zeroed every frame so
 * collisions cannot push it.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerController : MonoSingletonBehaviour<PlayerController>
{
    //碰撞点刚体
    public Rigidbody2D rg;
    //能否触发移动
    public bool isMove;
    //碰撞点长度
    float r=0.34f;
    //开始位置
    Vector2 startPos;
    Vector2 resetPos;
    //偏移量
    Vector3 offset;
    private Vector3 lastMousePos = Vector3.zero;
    // Use this for initialization
    void Start()
    {
        rg = transform.GetComponent<Rigidbody2D>();
        startPos = transform.position;
    }

    private void FixedUpdate()
    {
        if (isMove)
        {
            // Zero marks no previous sample, so the first step after a press only records the
            // position.
            if (lastMousePos != Vector3.zero)
            {
                Vector3 nowMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                offset = nowMousePos - lastMousePos;
                CheckPosition(transform.position + offset);
            }
            lastMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    void Update()
    {
        rg.velocity = Vector2.zero;
        if (Input.GetMouseButtonDown(0) && GameManage.Instance.gameStatus == gameStatus.Run)
        {
            isMove = true;
        }
        else if(Input.GetMouseButtonUp(0))
        {
            isMove = false;
            lastMousePos = Vector3.zero;
        }
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
    }

    private void OnCollisionExit2D(Collision2D col)
    {
    }
    //用于检测碰撞时能否移动的位置
    private void CheckPosition(Vector2 mPos)
    {
        Vector3 sPos = GameManage.Instance.sPos;
        Vector2 v1;
        // Keeps the point r inside each screen edge; with sPos.x 2.8, x stays within ±2.46.
        if (Mathf.Abs(mPos.x) > Mathf.Abs(-sPos.x + r) || Mathf.Abs(mPos.y) > Mathf.Abs(-sPos.y + r))
        {
            v1 = new Vector3(Mathf.Clamp(mPos.x, -sPos.x + r, sPos.x - r), Mathf.Clamp(mPos.y, -sPos.y + r, sPos.y - r));
        }
        else
            v1 = mPos;
        rg.MovePosition(v1);
    }

    //重置初始化
    public void Reset()
    {
        rg.transform.position = startPos;
        isMove = false;
        lastMousePos = Vector3.zero;
        rg.velocity = Vector2.zero;
        offset = Vector3.zero;
    }
}
