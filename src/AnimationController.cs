/*
 * Base class for Spine-driven characters: Awake caches the SkeletonAnimation on the same object,
 * with its animation state and skeleton, so subclasses can start tracks by the configured names.
 * Event, Complete and PlayAnimation are empty virtual hooks for subclasses to override.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class AnimationController : MonoBehaviour {
   

    [HideInInspector]
    public SkeletonAnimation skeletonAnimation;
    public Spine.AnimationState spineAnimationState;
    public Skeleton skeleton;

    [SpineAnimation]
    public string run = "run";

    [SpineAnimation]
    public string jump = "jump";

    [SpineAnimation]
    public string doublejump = "doublejump";

    [SpineEvent]
    public string OnRun = "OnRun";

    [SpineEvent]
    public string OnJump = "OnJump";

    protected void Awake()
    {
        Debug.Log("bo");
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        // State and skeleton are read from the component here, so anything using them must run
        // after Awake.
        spineAnimationState = skeletonAnimation.state;
        skeleton = skeletonAnimation.skeleton;
        
    }
    // Use this for initialization
    void Start () {
        gameObject.GetComponent<MeshRenderer>().sortingOrder = 1;

    }

    public virtual void Event(TrackEntry track, Spine.Event e)
    {
       
    }

    public virtual void Complete(TrackEntry track)
    {

    }

    public virtual void PlayAnimation(ANIMATION ani)
    {
        
    }
}
