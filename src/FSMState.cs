/*
 * Base for states of a finite-state machine. Every hook, from enter, update and exit to the 2D
 * collision and trigger callbacks, is an empty virtual method, so subclasses override only the
 * ones they need.
 */
using UnityEngine;

public class FSMState
{
    public virtual void OnEnter()
    { }

    public virtual void OnEnter(object userData)
    { }

    public virtual void Reason()
    { }

    public virtual void OnUpdate()
    { }
    public virtual void OnFixedUpdate()
    { }

    public virtual void OnLateUpdate()
    { }

    public virtual void OnExit()
    { }

    public virtual void OnCollisionStay2D(Collision2D coll)
    { }

    public virtual void OnTriggerEnter2D(Collider2D other)
    { }

    public virtual void OnTriggerStay2D(Collider2D other)
    { }

    public virtual void OnColliderEnter2D(Collision2D coll)
    { }

    public virtual void OnTriggerExit2D(Collider2D other)
    { }

}
