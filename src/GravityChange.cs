/*
 * Gives a weightless body gravity scale 0.2 by default on its first collision; nonzero scales
 * stay.
 */
using UnityEngine;

public class GravityChange : MonoBehaviour {
    public float gravity=0.2f;
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (GetComponent<Rigidbody2D>().gravityScale == 0)
        {
            GetComponent<Rigidbody2D>().gravityScale = gravity;
        }
    }
}
