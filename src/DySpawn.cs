/*
 * Scrolls a group of objects downward at the global speed while the game runs, and can spawn a
 * Gate prefab at a row height taken from dTranArray. On Start, when isOk is set, recovery rescales
 * the horizontal positions of its children by the screen ratio.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins;
public class DySpawn : MonoBehaviour
{
    public List<Transform> dTranArray;
    public float speed = 2;
    public float resetRat;

    public bool isMove = true;
    public Transform[] goArray;
    public bool isOk = true;
    private Vector3 pos;
    private void Awake()
    {

    }
    private void OnEnable()
    {

    }
    private void Start()
    {
        speed = GameManage.speed;
        if (isOk)
        {
            recovery();
        }
    }
    private void Update()
    { 

        if (GameManage.Instance.gameStatus == gameStatus.Run)
        {
            if (isMove)
            {
                // Translate works in local space here, so a rotated group moves along its own down
                // axis.
                transform.Translate(Vector2.down * speed * Time.deltaTime);
            }
        }
    }
    public void Spawn(int goId, int posId)
    {
        Gate gg = new Gate();
        // Row 2 picks any x inside plus or minus sPos.x. Other rows pick the left or the right
        // edge with equal odds, because Random.Range(0, 10) yields 0 to 9.
        if (posId == 2)
        {
            pos = new Vector3(Random.Range(-GameManage.Instance.sPos.x, GameManage.Instance.sPos.x), dTranArray[posId].position.y, 0);
        }
        else
        {
            int i = Random.Range(0, 10);
            if(i< 5)
            { pos = new Vector3(-GameManage.Instance.sPos.x, dTranArray[posId].position.y, 0);
            }
            else
            pos = new Vector3(GameManage.Instance.sPos.x, dTranArray[posId].position.y, 0);
        }
       
        Instantiate(gg.typeList[goId], pos, Quaternion.identity);
    }
    public void recovery()
    {
        // With rat 0.45, resetRat is 0.8, so a child at x 2 moves to 1.6; y is kept and z is set
        // to 1. The root is skipped because GetComponentsInChildren includes it.
        resetRat = GameManage.Instance.rat / 0.5625f;
        goArray = GetComponentsInChildren<Transform>();
        foreach (var item in goArray)
        {
            if (item!=transform)
            {
                item.gameObject.transform.position = new Vector3(item.transform.position.x * resetRat, item.transform.position.y, 1);
            }
        }
    }
}
