/*
 * A letter button the player presses to place its letter into the next answer slot. Pressing
 * raises a static event with its label and itself. Being placed disables its CanvasGroup so it
 * cannot be pressed again, and being sent back reparents it under parentTransform and re-enables
 * it. OptionPressed is a small label-and-position pair.
 */
using UnityEngine;
using UnityEngine.UI;

public class Option : MonoBehaviour
{
    public static event System.Action<string, Option> OptionPressedByUser;
    public Text label;
    public Image plaeHolder;
    public GameObject container;
    public int position;
    public Transform parentTransform;

    private GameObject optionObject;
    public CanvasGroup optionCanvasGroup;
    private TweenUI m_TweenUI;

    private void Awake()
    {
        optionObject = this.gameObject;
        m_TweenUI = label.GetComponent<TweenUI>();
    }
    public void ResetOption(string optionLabel)
    {  
        label.text = optionLabel;
        container.SetActive(true);
        optionCanvasGroup.blocksRaycasts = true;
        optionCanvasGroup.interactable = true;

    }

    /// <summary>
    /// Raises the event with no null check, so a handler must be subscribed before any press.
    /// </summary>
    public void OnOptionClicked()
    {
        OptionPressedByUser(label.text, this);
    }

    public void SendBackToParent()
    {
        optionObject.transform.SetParent(parentTransform, false);
        optionCanvasGroup.blocksRaycasts = true;
        optionCanvasGroup.interactable = true;
    }

    public void OptionIsOccupied()
    {
        optionCanvasGroup.blocksRaycasts = false;
        optionCanvasGroup.interactable = false;
    }

    public void WrongAnswer()
    {
        m_TweenUI.WrongAnswer();
    }


}

public class OptionPressed
{
    public string label;
    public int optionPosition;
    public OptionPressed(string label, int optionPosition)
    {
        this.label = label;
        this.optionPosition = optionPosition;
    }
}
