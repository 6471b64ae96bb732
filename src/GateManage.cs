/*
 * Parses a gate description and spawns its dynamic parts.
 */
using System.Collections.Generic;
using UnityEngine;

public class GateManage : MonoBehaviour {
    public GameObject staticObjet;
    public GameObject dynamicObject;
    public List<Transform> staticPosList= new List<Transform>();
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Init(string gateMes)
    {
        // Entries split on '/', fields on spaces; an entry such as "1 3 5" calls DySpawn.Spawn(3,
        // 5) on dynamicObject, and type 0 only logs.
        string[] content =  gateMes.Split('/');
        foreach (var item in content)
        {
            string[] mes = item.Split(' ');
            if (mes[0].Equals("0"))
                Debug.Log("111");
            else if(mes[0].Equals("1"))
            {
                dynamicObject.GetComponent<DySpawn>().Spawn(int.Parse(mes[1]), int.Parse(mes[2]));
            }
        }
    }
    public void Reset()
    {

    }
}
