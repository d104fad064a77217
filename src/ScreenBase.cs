/*
 * Base for every UI screen: it raises a static show/hide request that a listener such as
 * ScreenManager turns back into PlayScreenAnimation on the right screen, and it plays the click
 * sound. How a screen appears depends on the animation chosen in the Inspector: Animator triggers
 * for eased or scaled screens, plain activation otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class ScreenBase : MonoBehaviour
{
    public static event System.Action<ScreenType, bool> ToggleScreen;

    [SerializeField]
    ScreenAnimation m_ScreenAnimation;
    Animator m_Animator;

    [SerializeField]
    float m_AnimationSpeed;

    [SerializeField]
    protected AudioSource m_AudioSource;

    [SerializeField]
    protected AudioClip m_ClickAudio;
    protected virtual void Awake()
    {
        m_Animator = GetComponent<Animator>();
        m_Animator.speed = m_AnimationSpeed;
    }

    /// <summary>
    /// Ons the toggle screen.
    /// </summary>
    /// <param name="screenType">Screen type.</param>
    /// <param name="toggle">If set to <c>true</c> toggle.</param>
    protected void OnToggleScreen(ScreenType screenType, bool toggle)
    {
        // Raising a static event with no subscriber would throw, so requests made while no manager
        // is enabled are dropped.
        if (ToggleScreen != null)
        {
            ToggleScreen(screenType, toggle);
        }
    }

    /// <summary>
    /// Plaies the screen animation.
    /// </summary>
    /// <param name="enable">If set to <c>true</c> enable.</param>
    public void PlayScreenAnimation(bool enable)
    {
        switch (m_ScreenAnimation)
        {
            case ScreenAnimation.EaseInOut:
                if (enable)
                {
                    // The object is activated before the trigger is set because the Animator of an
                    // inactive object does not run.
                    gameObject.SetActive(true);
                    m_Animator.SetTrigger(HashId.easeIn);
                }
                else
                {
                    // Hiding only fires the trigger; the object stays active until something calls
                    // DisableGameObject.
                    m_Animator.SetTrigger(HashId.easeOut);
                }
                break;
            case ScreenAnimation.ScaleInOut:
                if (enable)
                {
                    gameObject.SetActive(true);
                    m_Animator.SetTrigger(HashId.scaleIn);
                }
                else
                {
                    m_Animator.SetTrigger(HashId.scaleOut);
                }
                break;
            case ScreenAnimation.None:
                gameObject.SetActive(enable);
                break;
        }
    }

    /// <summary>
    /// Disables the game object.
    /// </summary>
    public void DisableGameObject()
    {
        gameObject.SetActive(false);
    }

    protected void PlayClickSound()
    {
        m_AudioSource.PlayOneShot(m_ClickAudio);
    }
}
