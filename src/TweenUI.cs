/*
 * Drives simple effects on one UI graphic, selected by m_TweenType. Alpha and scale ping-pong and
 * rotation run in Update only while playTween is set, while shake and wrong-answer effects are
 * Animator triggers: shake repeats on a timer while enabled, and WrongAnswer tints the graphic red
 * until SetDefaultColor restores the colour seen at Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Animator))]
public class TweenUI : MonoBehaviour
{
    RectTransform m_RectTransform;
    MaskableGraphic m_MaskableGraphic;
    Animator m_Animator;
    public bool playTween;

    [SerializeField]
    TweenType m_TweenType;

    [SerializeField]
    float m_TweenSpeed;

    [SerializeField]
    float m_FromValue;

    [SerializeField]
    float m_ToValue;

    Color m_DefaultColor;

    void Awake()
    {
        m_RectTransform = GetComponent<RectTransform>();
        m_MaskableGraphic = GetComponent<MaskableGraphic>();
        // The starting colour is kept so SetDefaultColor can undo the red tint from WrongAnswer.
        m_DefaultColor = m_MaskableGraphic.color;
        m_Animator = GetComponent<Animator>();
    }

    void OnEnable()
    {
        if (m_TweenType == TweenType.Shake)
        {
            // First shake after 1 second, then every 4 seconds; CancelInvoke in OnDisable stops it
            // so re-enabling does not stack timers.
            InvokeRepeating("ShakeNow", 1, 4);
        }
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    // Update is called once per frame
    void Update()
    {
        if (playTween)
        {
            TweenGraphic();
        }
    }

    /// <summary>
    /// Tweens the graphic.
    /// </summary>
    public void TweenGraphic()
    {
        switch (m_TweenType)
        {
            case TweenType.AlphaPingPong:
                // Based on Time.time, so the phase follows the game clock and does not restart
                // when the object is enabled.
                float alpha = PingPong(Time.time * m_TweenSpeed, m_FromValue, m_ToValue);
                m_MaskableGraphic.color = new Color(m_MaskableGraphic.color.r, m_MaskableGraphic.color.g, m_MaskableGraphic.color.b, alpha);
                break;
            case TweenType.WrongAnswer:
                break;
            case TweenType.Rotate:

                // m_TweenSpeed is degrees per second around the z axis.
                m_RectTransform.Rotate(Vector3.forward, m_TweenSpeed * Time.deltaTime);
                break;
            case TweenType.ScalePingPong:
                float scaleFactor = PingPong(Time.time * m_TweenSpeed, m_FromValue, m_ToValue);
                m_RectTransform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
                break;
            case TweenType.None:
                break;
        }
    }

    /// <summary>
    /// Wrongs the answer.
    /// </summary>
    public void WrongAnswer()
    {
        m_MaskableGraphic.color = Color.red;
        m_Animator.speed = m_TweenSpeed;
        m_Animator.SetTrigger(HashId.wrongAnswer);
    }

    /// <summary>
    /// Sets the default color.
    /// </summary>
    public void SetDefaultColor()
    {
        m_MaskableGraphic.color = m_DefaultColor;
    }

    /// <summary>
    /// Shakes the now.
    /// </summary>
    void ShakeNow()
    {
        m_Animator.speed = m_TweenSpeed;
        m_Animator.SetTrigger(HashId.shake);
    }

    /// <summary>
    /// Pings the pong.
    /// </summary>
    /// <returns>The pong.</returns>
    /// <param name="time">Time.</param>
    /// <param name="fromValue">From value.</param>
    /// <param name="toValue">To value.</param>
    float PingPong(float time, float fromValue, float toValue)
    {
        // Mathf.PingPong sweeps from 0 to the range length and back; adding fromValue shifts that
        // sweep, so from 0.8 to 1.2 gives 0.8 rising to 1.2 and back.
        return Mathf.PingPong(time, Mathf.Abs(toValue - fromValue)) + fromValue;
    }

}
