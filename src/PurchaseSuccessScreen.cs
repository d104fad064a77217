using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Purchase success screen.
/// </summary>
public class PurchaseSuccessScreen : ScreenBase
{
    /// <summary>
    /// The coins earned text.
    /// </summary>
    public Text coinsEarnedText;

    /// <summary>
    /// Ons the continue click.
    /// </summary>
    public void OnContinueClick()
    {
        // Closes only this pop-up; coinsEarnedText is not written here.
        PlayClickSound();
        OnToggleScreen(ScreenType.PurchaseSuccessScreen, false);
    }
}
