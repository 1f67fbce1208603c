/*
 * Player's Spine animations: Awake runs the base caching, and PlayAnimation maps RUN to a looping
 * run on track 0 after resetting the skeleton to its setup pose, and JUMP and DOUBLE_JUMP to
 * one-shot animations on the same track, each replacing the last.
 */
using UnityEngine;

public class PlayerAnimation : AnimationController {

    private void Awake()
    {
        base.Awake();
        Debug.Log("con");
    }

    public override void PlayAnimation(ANIMATION ani)
    {
        switch (ani)
        {
          
            case ANIMATION.RUN:
                skeletonAnimation.skeleton.SetToSetupPose();
                skeletonAnimation.state.SetAnimation(0, run, true);
                break;
            case ANIMATION.JUMP:
                skeletonAnimation.state.SetAnimation(0, jump, false);
                break;
            case ANIMATION.DOUBLE_JUMP:
                skeletonAnimation.state.SetAnimation(0, doublejump, false);
                break;
        }
    }

}
