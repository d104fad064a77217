using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game screen.
/// </summary>
public class GameScreen : ScreenBase
{
    /// <summary>
    /// The send message to game manager.
    /// </summary>
    public static event Action<GameActionType> SendMessageToGameManager;

    /// <summary>
    /// The screen manager.
    /// </summary>
    public ScreenManager screenManager;

    /// <summary>
    /// The question image.
    /// </summary>
    public Image[] questionImage;

    /// <summary>
    /// The question hint.
    /// </summary>
    public Text questionHint;

    /// <summary>
    /// The level to load.
    /// </summary>
    public Text levelToLoad;

    /// <summary>
    /// The coin.
    /// </summary>
    public Text coin;

    /// <summary>
    /// The m coin spent.
    /// </summary>
    [SerializeField]
    Text m_CoinSpent;

    /// <summary>
    /// The show answer by coins.
    /// </summary>
    public GameObject showAnswerByCoins;

    /// <summary>
    /// The show answer by video ads.
    /// </summary>
    public GameObject showAnswerByVideoAds;

    [SerializeField]
    GameObject m_HelpScreen;

    /// <summary>
    /// Resets the show coins button.
    /// </summary>
    public void ResetShowCoinsButton()
    {
        // The button is shown again for every new question, because buying the answer hides it for
        // the rest of the current one.
        showAnswerByCoins.SetActive(true);
    }

    void OnEnable()
    {
        // The balance is read each time the screen is activated, so it reflects changes made while
        // the screen was hidden.
        coin.text = PlayerManager.Instance.Coins.ToString();
    }

    /// <summary>
    /// Sets the question details.
    /// </summary>
    /// <param name="question">Question.</param>
    public void SetQuestionDetails(Question question)
    {
        // Every slot is hidden first so that images from a longer previous question do not stay
        // visible.
        for (int i = 0; i < questionImage.Length; i++)
        {
            questionImage[i].gameObject.SetActive(false);
        }
        // question.emoji must not have more entries than questionImage has slots.
        for (int i = 0; i < question.emoji.Length; i++)
        {
            questionImage[i].sprite = question.emoji[i];
            questionImage[i].gameObject.SetActive(true);
        }
        questionHint.text = "HINT : " + question.hintText;
        // A bought hint is for its own question only; the next one has to be bought again.
        questionHint.gameObject.SetActive(false);
        // CurrentLevel is shown one-based, so level 0 displays as "LEVEL 1".
        levelToLoad.text = "LEVEL " + (PlayerManager.Instance.CurrentLevel + 1);
        ResetShowCoinsButton();
    }

    /// <summary>
    /// Called when on show answer by coins.
    /// </summary>
    public void OnShowAnswerByCoins()
    {
        
        PlayClickSound();
        // The answer costs 50 coins. Checking the balance before subtracting keeps it from going
        // below zero; a short balance opens the coin screen instead.
        if (PlayerManager.Instance.Coins >= 50)
        {
            PlayerManager.Instance.Coins = PlayerManager.Instance.Coins - 50;
            // The button is hidden so the same answer cannot be bought twice; ResetShowCoinsButton
            // shows it again.
            showAnswerByCoins.SetActive(false);
            SendMessageToGameManager(GameActionType.SHOW_ANSWER_BY_COINS);
            SetCoinSpent(50);
        }
        else
        {
            screenManager.ToggleScreen(ScreenType.CoinScreen, true);
        }
    }

    /// <summary>
    /// Called when on show answer by ads.
    /// </summary>
    public void OnShowAnswerByAds()
    {
        PlayClickSound();
        SendMessageToGameManager(GameActionType.SHOW_ANSWER_BY_ADS);
    }

    /// <summary>
    /// Ons the back pressed.
    /// </summary>
    public void OnBackPressed()
    {
        PlayClickSound();
        screenManager.ToggleScreen(ScreenType.GameScreen, false);
    }

    /// <summary>
    /// Shows the hint to user.
    /// </summary>
    public void ShowHintToUser()
    {
        PlayClickSound();
        questionHint.gameObject.SetActive(true);
    }

    /// <summary>
    /// Ons the show hint clicked.
    /// </summary>
    public void OnShowHintClicked()
    {
        PlayClickSound();
        // A hint costs 5 coins, using the same balance check as the answer.
        if (PlayerManager.Instance.Coins >= 5)
        {
            PlayerManager.Instance.Coins = PlayerManager.Instance.Coins - 5;
            SendMessageToGameManager(GameActionType.SHOW_HINT_BY_COINS);
            SetCoinSpent(5);
        }
        else
        {
            screenManager.ToggleScreen(ScreenType.CoinScreen, true);
        }
    }

    /// <summary>
    /// Ons the help click.
    /// </summary>
    public void OnHelpClick()
    {
        m_HelpScreen.SetActive(true);
    }

    /// <summary>
    /// Sets the coin spent.
    /// </summary>
    /// <param name="coinSpent">Coin spent.</param>
    public void SetCoinSpent(int coinSpent)
    {
        m_CoinSpent.text = coinSpent.ToString();
        m_CoinSpent.gameObject.SetActive(true);
        // The method is invoked by its name string, so renaming DisableCoinSpent breaks this
        // without a compile error. The label is visible for 1.1 s.
        Invoke("DisableCoinSpent", 1.1f);
    }

    /// <summary>
    /// Disables the coin spent.
    /// </summary>
    void DisableCoinSpent()
    {
        m_CoinSpent.gameObject.SetActive(false);
    }
}
