using UnityEngine;

public class jointItem : MonoBehaviour
{
    public Vector2 force;
    // Use this for initialization
    void Start()
    {
        // A single push at Start; the default Force mode applies it over one physics step.
        GetComponent<Rigidbody2D>().AddForce(force);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
