/*
 * Loads the prefabs Resources/Object/type0 through type(typeCount-1) into typeList when
 * constructed; tranList starts empty and is not filled here.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gate
{
    //场景物体数量
    public int typeCount = 2;
    public List<GameObject> typeList = new List<GameObject>();
    public List<Transform> tranList = new List<Transform>();

    public Gate()
    {
        for (int i = 0; i < this.typeCount; i++)
        {
            GameObject item = Resources.Load<GameObject>("Object/type" + i);
            typeList.Add(item);
        }
    }

}
