/*
 * Turns the currentState that other scripts set into Animator triggers. Each FixedUpdate compares
 * currentState with previousState and fires the matching trigger only when the two differ.
 */
using UnityEngine;

public class CharacterAnimations : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several characters it holds whichever ran Awake last.
    /// </summary>
    public static CharacterAnimations instance;
    Animator thisAnimator; //动画控制器
    public enum AnimationState 
    {
        Running,
        Jumping,
        Swinning,
        Win,
        Defeated,
        None
    }
    public AnimationState currentState;
    public AnimationState previousState;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // previousState starts at Running, the enum's default, so this None differs and fires the
        // default Running trigger on the first FixedUpdate.
        currentState = AnimationState.None;
        thisAnimator = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        CharacterAnimationState();
        
    }

    public void CharacterAnimationState() 
    {
        // Firing only on a change keeps a trigger from being set again every physics step.
        if (currentState!=previousState)
        {
            switch (currentState)
            {
                case AnimationState.Running:
                    thisAnimator.SetTrigger("Running");
                    break;
                case AnimationState.Jumping:
                    thisAnimator.SetTrigger("Jumping");
                    break;
                case AnimationState.Swinning:
                    // Trigger strings must match the Animator's parameter names exactly.
                    thisAnimator.SetTrigger("Swining");
                    break;
                case AnimationState.Win:
                    thisAnimator.SetTrigger("HipHopDance");
                    break;
                case AnimationState.Defeated:
                    thisAnimator.SetTrigger("Defeated");
                    break;
                // Reached for None.
                default :
                    thisAnimator.SetTrigger("Running");
                    break;
            }

            previousState = currentState;
        }
    }
}
