/*
 * One answer slot in the answer rows: it holds at most one Option that the player has placed,
 * reparenting that option under itself and clearing it back to the option's own parent when
 * clicked. It also carries the correct letter, which SetAnswer fills in and ShowAnswerToUser
 * reveals with a tween after first returning any placed option.
 */
using UnityEngine;
using UnityEngine.UI;

public class Answer : MonoBehaviour
{
    public Sprite resetImage;
    public Image answerImage;
    public bool isOccupied;
    public Text answerText;

    [HideInInspector]
    public bool showAnswer;
    [HideInInspector]
    public Option optionInsertedCache;
    private TweenUI m_TweenUI;
    
    private void Awake()
    {
        m_TweenUI = answerText.GetComponent<TweenUI>();
    }
    /// <summary>
    /// Leaves the slot inactive and empty, but it does not move a placed option back to its parent;
    /// OptionsHandler.ResetAllOptions does that.
    /// </summary>
    public void ResetAnswer()
    {
        answerImage.sprite = resetImage;
        isOccupied = false;
        this.gameObject.SetActive(false);
        optionInsertedCache = null;
        answerText.gameObject.SetActive(false);
    }

    public void InsertOptionHere(Option optionToInsert)
    {
        isOccupied = true;
        optionToInsert.transform.SetParent(this.transform, false);
        optionInsertedCache = optionToInsert;

        optionToInsert.OptionIsOccupied();
    }

    public void OnAnswerClicked()
    {
        if (optionInsertedCache != null)
        {
            isOccupied = false;
            optionInsertedCache.SendBackToParent();
            optionInsertedCache = null;
        }
    }

    public void SetAnswer(string answer)
    {
        answerText.text = answer.ToUpper();
        m_TweenUI.playTween = false;
    }

    public void ShowAnswerToUser()
    {
        OnAnswerClicked();
        answerText.gameObject.SetActive(true);
        m_TweenUI.playTween = true;
    }

    //we shake only the options
    public void ShakeOption()
    {
        if(optionInsertedCache != null)
        {
            optionInsertedCache.WrongAnswer();
        }
    }


    void Update()
    {
        if (showAnswer)
        {

        }
    }
}
