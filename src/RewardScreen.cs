/// <summary>
/// Closes the reward screen through the shared ScreenBase toggle event on continue.
/// </summary>
public class RewardScreen : ScreenBase
{
    public void OnContinueClick()
    {
        PlayClickSound();
        OnToggleScreen(ScreenType.RewardScreen, false);
    }
}
