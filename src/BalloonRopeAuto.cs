/*
 * Swings its object back and forth about the z axis while enabled: each frame it turns by speed
 * times index degrees per second and flips index when the rotation's quaternion z component passes
 * ±0.06, about ±7 degrees for a pure z turn; ResetRope puts it back at its start position.
 */
using UnityEngine;

public class BalloonRopeAuto : MonoBehaviour {
    public float speed=10;
    public int index=-1;
    public bool isRote;
    Vector3 resetPos;
    // Use this for initialization
    void Start () {
        resetPos = transform.position;
	}

    void OnEnable()
    {
        isRote = true;
    }

    void OnDisable()
    {
        isRote = false;
    }
    // Update is called once per frame
    void Update () {
        if (isRote)
        {
            Rote();
            if (transform.rotation.z <= -0.06)
            {
                index = 1;
            }
            else if (transform.rotation.z >= 0.06)
            {
                index = -1;
            }
        }
	}

    public void ResetRope()
    {
        transform.position = resetPos;
        isRote = true;
        index = -1;
    }

    void Rote()
    {
        transform.Rotate(Vector3.forward * Time.deltaTime*speed*index);
    }
}
