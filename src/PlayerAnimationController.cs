/*
 * Animates the character's child model from the same A and D keys as the movement code. It turns
 * the model to face the pressed direction and eases a 0 to 1 speed parameter. It also sets an
 * in-air flag from a downward ground raycast. Awake must find an Animator in the children before
 * Update runs.
 */
using System;
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour
{
    [SerializeField]
    private float lerpK;
    [SerializeField]
    private LayerMask ground;

    private Animator animator;
    private Transform playerModel;

    private int velocityHash;
    private int jumpedHash;
    private int landedHash;
    private int inAirHash;
    
    private float velocity;
    private Quaternion rotation;

    private float minJumpTime = .2f;
    private bool jumped;
    private float lastJumpTime;

    private void Awake()
    {
        animator = GetComponentInChildren<Animator>();
        playerModel = animator.transform;

        velocityHash = Animator.StringToHash("velocity");
        jumpedHash = Animator.StringToHash("jumped");
        landedHash = Animator.StringToHash("landed");
        inAirHash = Animator.StringToHash("inAir");

        // The model starts at 91 degrees about Y, the same facing as holding D.
        rotation = Quaternion.Euler(0f, 91f, 0f);
    }

    private void Update()
    {
        var moveDirection = Convert.ToInt32(Input.GetKey(KeyCode.D)) - Convert.ToInt32(Input.GetKey(KeyCode.A));

        // With no key held, the last target rotation stays, so the model keeps its previous
        // facing.
        if(moveDirection != 0) {
            rotation = Quaternion.Euler(0f, moveDirection * 91f, 0f);
        }

        playerModel.rotation = Quaternion.Slerp(playerModel.rotation, rotation, lerpK * Time.deltaTime);

        // If ground lies within about one unit on the side of the key held, the animated speed
        // eases to zero even while the key is held.
        if(moveDirection > 0 & Physics.Raycast(transform.position + Vector3.up * 0.01f, Vector3.right, 
            1.01f, ground) | 
            moveDirection < 0 & Physics.Raycast(transform.position + Vector3.up * 0.01f, Vector3.left,
            1.01f, ground)) {
            velocity = Mathf.Lerp(velocity, 0f, lerpK * Time.deltaTime);
        } else {
            // The target is 1 while exactly one key is held; holding both keys gives 0.
            velocity = Mathf.Lerp(velocity, Mathf.Abs(moveDirection), lerpK * Time.deltaTime);
        }

        animator.SetFloat(velocityHash, velocity);
        // The ray starts 0.01 above the pivot and reaches 0.02 down, so ground only counts within
        // 0.01 below the pivot.
        animator.SetBool(inAirHash, !Physics.Raycast(transform.position + Vector3.up * 0.01f, Vector3.down, 0.02f, ground));
    }
}
