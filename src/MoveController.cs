/*
 * Drags a player transform with the pointer by parenting it to this object, which follows the
 * pointer's world position while the button is held.
 */
using UnityEngine;

public class MoveController : MonoBehaviour
{
    public Transform player;
    public Transform mouse;
    public Vector2 _pos;
    public Transform parent;

    void Start()
    {
        mouse = transform;
    }

    void Update()
    {
        _pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            mouse.position = _pos;
            player.parent = mouse;
        }

        if (Input.GetMouseButton(0))
        {
            transform.position = _pos;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Release restores the original parent and stops any leftover motion.
            player.parent = parent;
            player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
    }
}
