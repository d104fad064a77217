/*
 * Routes show/hide requests to the matching screen. It listens to ScreenBase.ToggleScreen while
 * enabled, and screens holding a direct reference, such as GameScreen, call ToggleScreen
 * themselves; either way the chosen screen's PlayScreenAnimation does the work.
 */
using UnityEngine;

public class ScreenManager : MonoBehaviour
{
    /// <summary>
    /// Each field must be assigned in the Inspector; an unassigned one throws when its screen type
    /// is requested.
    /// </summary>
    [SerializeField]
    ScreenBase gameScreen, menuScreen, coinScreen, correctScreen, gameCompleteScreen, 
    purchaseSuccessScreen, purchaseFailScreen, rewardScreen;
    void OnEnable()
    {
        ScreenBase.ToggleScreen += ToggleScreen;
    }

    void OnDisable()
    {
        // Unsubscribing keeps the static event from calling into a disabled or destroyed manager.
        ScreenBase.ToggleScreen -= ToggleScreen;
    }

    /// <summary>
    /// Toggles the screen.
    /// </summary>
    /// <param name="screenType">Screen type.</param>
    /// <param name="toggle">If set to <c>true</c> toggle.</param>
    public void ToggleScreen(ScreenType screenType, bool toggle)
    {
        switch (screenType)
        {
            case ScreenType.MenuScreen:
                menuScreen.PlayScreenAnimation(toggle);
                break;
            case ScreenType.GameScreen:
                gameScreen.PlayScreenAnimation(toggle);
                break;
            case ScreenType.CoinScreen:
                coinScreen.PlayScreenAnimation(toggle);
                break;
            case ScreenType.CorrectScreen:
                correctScreen.PlayScreenAnimation(toggle);
                break;
            case ScreenType.GameCompleteScreen:
                gameCompleteScreen.PlayScreenAnimation(toggle);
                break;
            case ScreenType.PurchaseSuccessScreen:
                purchaseSuccessScreen.PlayScreenAnimation(toggle);
                break;
            case ScreenType.PurchaseFailScreen:
                purchaseFailScreen.PlayScreenAnimation(toggle);
                break;
            case ScreenType.RewardScreen:
                rewardScreen.PlayScreenAnimation(toggle);
                break;
            // None is accepted and changes nothing.
            case ScreenType.None:
                break;
        }
    }
}
