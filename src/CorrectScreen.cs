/*
 * Screen shown after a correct answer: each time it is enabled, the reward resets to 10 coins and
 * the boost button reappears. A rewarded ad, requested through the static event, multiplies the
 * reward once. Continue opens CoinsEarned half a second later, and CoinsEarned reads coinsToAdd to
 * credit the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class CorrectScreen : ScreenBase
{
    public static event System.Action<GameActionType> SendMessageToGameManager;
    [SerializeField]
    private CoinsEarned m_CoinsEarned;
    public int coinsToAdd;
    [SerializeField]
    private Text m_CoinsEarnedText;
    public GameObject doubleCoinButton;

    private void OnEnable()
    {
        coinsToAdd = 10;
        SetCoinsEarned();
        doubleCoinButton.SetActive(true);
    }

    public void SetCoinsEarned()
    {
        m_CoinsEarnedText.text = "+" + coinsToAdd;
    }

    private void EnableCoinsEarned()
    {
        m_CoinsEarned.gameObject.SetActive(true);
    }

    public void OnContinueClick()
    {
        PlayClickSound();
        Invoke("EnableCoinsEarned", 0.5f);
    }

    public void IncreaseCoinsByTimes()
    {
        // Multiplies by five, e.g. 10 becomes 50, and hides the button so this happens at most
        // once per showing.
        coinsToAdd = coinsToAdd * 5;
        m_CoinsEarnedText.text = "+" + coinsToAdd;
        doubleCoinButton.SetActive(false);
    }

    #region Button Click Function
    public void OnDoubleCoinClick()
    {
        PlayClickSound();
        if(SendMessageToGameManager != null)
        {
            SendMessageToGameManager(GameActionType.DOUBLE_COINS);
        }
    }
    #endregion
}
