using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins;
public class FruitSpawn : MonoBehaviour
{
    public List<GameObject> ObstacleList = new List<GameObject>();
    public List<Transform> ObstacleTranList = new List<Transform>();
    // Start is called before the first frame update
    void Start()
    {
    }
    /// <summary>
    /// Spawn has no body, and neither list is read in this class.
    /// </summary>
    public void Spawn()
    {
    }
}
