/*
 * Drives a Rigidbody character from the keyboard: A and D ease horizontal speed toward a target,
 * Space jumps only when a short ground raycast hits, and R moves it back to the origin.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Player : MonoBehaviour
{
    [SerializeField]
    private float maxSpeed;
    [SerializeField]
    private float speedLerpK;
    [SerializeField]
    private float jumpSpeed;
    [SerializeField]
    private LayerMask ground;

    private Rigidbody rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            transform.position = Vector3.zero;
        }

        var moveDirection = Convert.ToInt32(Input.GetKey(KeyCode.D)) - Convert.ToInt32(Input.GetKey(KeyCode.A));

        // Z velocity is zeroed every frame; with speedLerpK 10 at 60 fps, the x speed closes about
        // a sixth of the gap per frame.
        rb.velocity = new Vector3(Mathf.Lerp(rb.velocity.x, moveDirection * maxSpeed, speedLerpK * Time.deltaTime), rb.velocity.y, 0f);

        if (!Physics.Raycast(transform.position + Vector3.up * 0.01f, Vector3.down, out RaycastHit raycastHit, 0.02f, ground))
            return;

        Debug.Log("grounded");

        if (Input.GetKeyDown(KeyCode.Space))
        {
            rb.velocity += Vector3.up * jumpSpeed;
        }
    }
}
