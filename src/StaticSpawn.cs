/*
 * Activates every object in goList once, on the first frame its y is 10 or below; isUse then stays
 * true and starts the StaticManage and ShotManage timers. UseGate moves it down one unit per
 * second when called each frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticSpawn : MonoBehaviour {
    #region 变量
    public List<GameObject> goList;
    public bool isUse;
    bool isShot;
    #endregion

    // Use this for initialization
    void Awake()
    {
    }

    void Start () {
	}

    //生成物体
    public void Spawn()
    {
    }

    public void UseGate()
    {
        transform.Translate(Vector3.down * Time.deltaTime);
    }
    // Update is called once per frame
    void Update()
    {
        if (transform.position.y <= 10 && isUse == false)
        {
            GateStart();
        }
    }

    void GateStart()
    {
        isUse = true;
        foreach (var item in goList)
        {
            item.SetActive(true);
        }
    }

}
