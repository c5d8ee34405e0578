/*
 * Switches a legacy Animation component between four looping clips and sets the moving scenery
 * speed to match. TriggerIdFromSendMessage maps four id strings to a cross-fade plus a speed write
 * on GlobalVariables.MovingSceneryHandlerScript. Awake starts with the second pair.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
    #region Inspector variables

    public AnimationClip ClipOne;
    public float SpeedOne = 0.1f;

    public AnimationClip ClipTwo;
    public float SpeedTwo;

    public AnimationClip ClipThree;
    public float SpeedThree;

    public AnimationClip ClipFour;
    public float SpeedFour;
    #endregion
    
    #region Private variables

    Animation TheAnimation;
    #endregion
    
    public virtual new void Awake()
    {
        TheAnimation = GetComponent("Animation") as Animation;

        // With the default SpeedTwo of 0, this starts ClipTwo and sets the scenery speed to 0. All
        // four clips must be assigned and present in the Animation component for Awake to finish.
        TriggerIdFromSendMessage("StartAnimationTwo");

        TheAnimation[ClipOne.name].wrapMode = WrapMode.Loop;
        TheAnimation[ClipTwo.name].wrapMode = WrapMode.Loop;
        TheAnimation[ClipThree.name].wrapMode = WrapMode.Loop;
        TheAnimation[ClipFour.name].wrapMode = WrapMode.Loop;
    }

    public virtual void TriggerIdFromSendMessage(string RecivedTriggerId)
    {
        // Unknown ids match no case and change nothing.
        switch(RecivedTriggerId)
        {
            case "StartAnimationOne":
                TheAnimation.CrossFade(ClipOne.name);
                GlobalVariables.MovingSceneryHandlerScript.Speed = SpeedOne;
                break; 
            case "StartAnimationTwo":
                TheAnimation.CrossFade(ClipTwo.name);
                GlobalVariables.MovingSceneryHandlerScript.Speed = SpeedTwo;
                break;
            case "StartAnimationThree":
                TheAnimation.CrossFade(ClipThree.name);
                GlobalVariables.MovingSceneryHandlerScript.Speed = SpeedThree;
                break;
            case "StartAnimationFour":
                TheAnimation.CrossFade(ClipFour.name);
                GlobalVariables.MovingSceneryHandlerScript.Speed = SpeedFour;
                break;
        }
    }
}
