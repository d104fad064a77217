using UnityEngine;

/// <summary>
/// Purchase fail screen.
/// </summary>
public class PurchaseFailScreen : ScreenBase
{
    /// <summary>
    /// Ons the continue click.
    /// </summary>
    public void OnContinueClick()
    {
        // Closes only this pop-up and leaves the other screens as they are.
        PlayClickSound();
        OnToggleScreen(ScreenType.PurchaseFailScreen, false);
    }
}
