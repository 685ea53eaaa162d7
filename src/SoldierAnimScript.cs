/*
 * Drives a soldier's Animator through the single integer parameter "Anim", set to one of the state
 * constants, and remembers the last value requested.
 */
using UnityEngine;

public class SoldierAnimScript : MonoBehaviour {
    public const int A_IDLE     =   11;
    public const int A_DIE_IDLE =   2;
    public const int A_DIE_SITTING = 3;
    public const int A_FIRE =   1;

    //last anim
    public const int A_DUMMY =   -1;

    protected Animator animator;
    protected int lastAnimState;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void OnEnable()
    {
        // Resets the local offset each time the object is enabled, so the soldier sits exactly on
        // its parent.
        transform.localPosition = Vector3.zero;
    }

    public void setAnimState(int state)
    {
        animator.SetInteger("Anim", state);
        lastAnimState = state;
    }

    public int getAnimstate()
    {
        return animator.GetInteger("Anim");
    }

    public int LastState
    {
        get
        {
            return lastAnimState;
        }
    }
}
