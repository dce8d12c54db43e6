/*
 * Relays each Unity state machine callback for the animator state this behaviour sits on into a
 * public delegate, so other code can react to enter, update, exit, root motion and IK without
 * subclassing. Each override passes the animator, state info and layer index through unchanged.
 * Nothing happens when its delegate is unset.
 */
using System;
using UnityEngine;

public class AnimationCallbackSMB : StateMachineBehaviour 
{
    public Action<Animator, AnimatorStateInfo, int> OnEnter;
    public Action<Animator, AnimatorStateInfo, int> OnUpdate;
    public Action<Animator, AnimatorStateInfo, int> OnExit;
    public Action<Animator, AnimatorStateInfo, int> OnMove;
    public Action<Animator, AnimatorStateInfo, int> OnIK;
    /// <summary>
    /// Raised only from OnStateExit, just before OnExit, and only when the state had reached its
    /// end.
    /// </summary>
    public Action<Animator, AnimatorStateInfo, int> OnStateExitComplete;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
        if (OnEnter != null)
        {
            OnEnter(animator, stateInfo, layerIndex);
        }
    }
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    { 
        if (OnUpdate != null)
        {
            OnUpdate(animator, stateInfo, layerIndex);
        }
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
        // normalizedTime is 1.0 at the end of one play, so a value above 0.9999 means the state
        // played through rather than being cut off by a transition; a looping state past its first
        // cycle also passes.
        if (stateInfo.normalizedTime > 0.9999f)
        { 
            if (OnStateExitComplete != null)
            {
                OnStateExitComplete(animator, stateInfo, layerIndex);
            }
        }
        if (OnExit != null)
        {
            OnExit(animator, stateInfo, layerIndex);
        }
    }
    override public void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
        if (OnMove != null)
        {
            OnMove(animator, stateInfo, layerIndex);
        }
    }
    override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
        if (OnIK != null)
        {
            OnIK(animator, stateInfo, layerIndex);
        }
    }
}
