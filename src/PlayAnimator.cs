/*
 * Does the same four-way switch as PlayAnimation, but for an Animator. Each id cross-fades to a
 * state named by a string field and writes the matching speed to
 * GlobalVariables.MovingSceneryHandlerScript. Awake caches the Animator and starts the second
 * state.
 */
using UnityEngine;

public class PlayAnimator : MonoBehaviour
{
    #region Inspector variables

    public string ClipOne = "|Run";
    public float SpeedOne = 0.1f;

    public string ClipTwo = "|StandA";
    public float SpeedTwo;

    public string ClipThree = "|AttackA";
    public float SpeedThree;

    public string ClipFour = "|EatC";
    public float SpeedFour;
    #endregion
    
    #region Private variables

    Animator TheAnimator;
    #endregion
    
    public virtual new void Awake()
    {
        TheAnimator = GetComponent("Animator") as Animator;

        TriggerIdFromSendMessage("StartAnimationTwo");
    }

    public virtual void TriggerIdFromSendMessage(string RecivedTriggerId)
    {
        // Every transition uses the same fade of 0.3 in normalized time and starts the target
        // state at offset 0.
        float NormalizedTransitionDuration = 0.3f;
        // Layer -1 leaves the layer unspecified, so the Animator uses the first layer that holds a
        // state with the given name.
        float Layer = -1;
        float NormalizedTimeOffset = 0;
        AnimatorTransitionInfo Info = new AnimatorTransitionInfo();
        AnimatorStateInfo StateInfo = new AnimatorStateInfo();

        // Ids other than these four are ignored. For a matching id, the speed is written even when
        // the state name is not found in the controller.
        switch(RecivedTriggerId)
        {
            case "StartAnimationOne":
                TheAnimator.CrossFade(ClipOne, NormalizedTransitionDuration, (int)(Layer), NormalizedTimeOffset);
                GlobalVariables.MovingSceneryHandlerScript.Speed = SpeedOne;
                break; 
            case "StartAnimationTwo":
                TheAnimator.CrossFade(ClipTwo, NormalizedTransitionDuration, (int)(Layer), NormalizedTimeOffset);
                GlobalVariables.MovingSceneryHandlerScript.Speed = SpeedTwo;
                break;
            case "StartAnimationThree":
                TheAnimator.CrossFade(ClipThree, NormalizedTransitionDuration, (int)(Layer), NormalizedTimeOffset);
                GlobalVariables.MovingSceneryHandlerScript.Speed = SpeedThree;
                break;
            case "StartAnimationFour":
                TheAnimator.CrossFade(ClipFour, NormalizedTransitionDuration, (int)(Layer), NormalizedTimeOffset);
                GlobalVariables.MovingSceneryHandlerScript.Speed = SpeedFour;
                break;
        }
    }
}
