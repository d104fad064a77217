/*
 * When OnAnimationComplete is called, it hides this object, pulses the coin display, adds the
 * correct screen's current reward to the player's coins and plays the coin sound.
 */
using UnityEngine;

public class CoinsEarned : ScreenBase
{
    [SerializeField]
    private CoinStatus m_CoinStatus;
    [SerializeField]
    private CorrectScreen m_CorrectScreen;
    [SerializeField]
    private AudioClip m_CoinsAddClip;

    public void OnAnimationComplete()
    {
        this.gameObject.SetActive(false);
        m_CoinStatus.PlayAnimation();
        PlayerManager.Instance.Coins = PlayerManager.Instance.Coins + m_CorrectScreen.coinsToAdd;
        m_AudioSource.PlayOneShot(m_CoinsAddClip);
    }
}
