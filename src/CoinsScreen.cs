/*
 * Coin shop screen: each pack button sets the shared product's item id and hands it to
 * InAppPurchase, and the success callback credits the matching coin amount, fills the success
 * screen's text and opens that screen. It subscribes to the purchase events only while enabled, so
 * results arriving while it is disabled are not handled here. The free-coin button forwards a
 * request to GameManager through a static event.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CoinsScreen : ScreenBase
{
    public static event System.Action<GameActionType> SendMessageToGameManager;
    public Text coin;
    [SerializeField]
    private InAppPurchase m_InAppPurchase;
    /// <summary>
    /// Created in Start and reused for every pack; only its item id changes per click.
    /// </summary>
    private InAppProduct m_InAppProduct;
    [SerializeField]
    private PurchaseSuccessScreen m_PurchaseSuccessScreen;

    private void OnEnable()
    {
        coin.text = PlayerManager.Instance.Coins.ToString();
        InAppPurchase.OnPurchaseSuccess += OnPurchaseSuccess;
        InAppPurchase.OnPurchaseFail += OnPurchaseFailed;
    }

    private void OnDisable()
    {
        InAppPurchase.OnPurchaseSuccess -= OnPurchaseSuccess;
        InAppPurchase.OnPurchaseFail -= OnPurchaseFailed;
    }
    void Start ()
    {
        m_InAppProduct = new InAppProduct();
    }
    public void GoBackClick ()
    {
        PlayClickSound();
        OnToggleScreen(ScreenType.CoinScreen, false);
	}

    public void On100CoinsClick()
    {
        PlayClickSound();
        m_InAppProduct.itemId = Constant.COIN_100;
        m_InAppPurchase.OnPurchaseClicked(m_InAppProduct);
    }

    public void On400CoinsClick()
    {
        PlayClickSound();
        m_InAppProduct.itemId = Constant.COIN_400;
        m_InAppPurchase.OnPurchaseClicked(m_InAppProduct);
    }

    public void On700CoinsClick()
    {
        PlayClickSound();
        m_InAppProduct.itemId = Constant.COIN_700;
        m_InAppPurchase.OnPurchaseClicked(m_InAppProduct);
    }

    public void On1000CoinsClick()
    {
        PlayClickSound();
        m_InAppProduct.itemId = Constant.COIN_1000;
        m_InAppPurchase.OnPurchaseClicked(m_InAppProduct);

    }

    /// <summary>
    /// Switches on the item id the purchase reported; the two largest packs also set the premium
    /// flag in PlayerPrefs. An id matching no case still opens the success screen, with its text
    /// left unchanged.
    /// </summary>
    private void OnPurchaseSuccess(InAppProduct inAppProduct)
    {
        switch (inAppProduct.itemId)
        {
            case Constant.COIN_100:
                m_PurchaseSuccessScreen.coinsEarnedText.text = "+100";
                PlayerManager.Instance.Coins += 100;
                break;
            case Constant.COIN_400:
                m_PurchaseSuccessScreen.coinsEarnedText.text = "+400";
                PlayerManager.Instance.Coins += 400;
                break;
            case Constant.COIN_700:
                PlayerPrefs.SetInt("IsPremimumUser", 1);
                m_PurchaseSuccessScreen.coinsEarnedText.text = "+700";
                PlayerManager.Instance.Coins += 700;
                break;
            case Constant.COIN_1000:
                PlayerPrefs.SetInt("IsPremimumUser", 1);
                m_PurchaseSuccessScreen.coinsEarnedText.text = "+1000";
                PlayerManager.Instance.Coins += 1000;
                break;

        }
        OnToggleScreen(ScreenType.PurchaseSuccessScreen, true);
    }
    private void OnPurchaseFailed()
    {
        OnToggleScreen(ScreenType.PurchaseFailScreen, true);
    }


    /// <summary>
    /// The null check skips the call when nothing has subscribed, e.g. while GameManager is
    /// disabled.
    /// </summary>
    public void OnFreeCoinClick()
    {
        if(SendMessageToGameManager != null)
        {
            SendMessageToGameManager(GameActionType.FREE_COINS);
        }
    }
}
