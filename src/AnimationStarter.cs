/*
 * Plays one of two named Animator states, depending on which public method a caller invokes.
 */
using UnityEngine;
using System;

public class AnimationStarter : MonoBehaviour {

    public Animator animator;
    public String rotateGridName, upGridname;

    public void StartAnimation()
    {
        animator.Play(rotateGridName);
    }

    public void PlayGridMover()
    {
        animator.Play(upGridname);
    }
}
