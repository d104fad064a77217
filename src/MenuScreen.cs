using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Menu screen.
/// </summary>
public class MenuScreen : ScreenBase
{

    /// <summary>
    /// The game manager.
    /// </summary>
    public GameManager gameManager;

    /// <summary>
    /// The coin.
    /// </summary>
    public Text coin;

    /// <summary>
    /// The m audio mixer.
    /// </summary>
    [SerializeField]
    AudioMixer m_AudioMixer;

    /// <summary>
    /// The m sound on.
    /// </summary>
    [SerializeField]
    GameObject m_SoundOn;

    /// <summary>
    /// The m sound off.
    /// </summary>
    [SerializeField]
    GameObject m_SoundOff;

    /// <summary>
    /// Used as the share subject; gamelink below is the share body text.
    /// </summary>
    string gameName = "Guess the Neighbour Flag";
    string gamelink = "https://play.google.com/store/apps/details?id=com.example.flagquiz";
    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
        // Start runs only once, so this label is set on first show and is not refreshed when the
        // menu is re-enabled.
        coin.text = PlayerManager.Instance.Coins.ToString();
        SetAudio();
    }

    /// <summary>
    /// Ons the start game called.
    /// </summary>
    public void OnStartGameCalled()
    {
        PlayClickSound();
        OnToggleScreen(ScreenType.GameScreen, true);
        gameManager.StartNewQuestion();
    }

    /// <summary>
    /// Raises the more games click event.
    /// </summary>
    public void OnMoreGamesClick()
    {
        PlayClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    /// <summary>
    /// Ons the buy coins click.
    /// </summary>
    public void OnBuyCoinsClick() {
        PlayClickSound();
        OnToggleScreen(ScreenType.CoinScreen, true);
    }
   
    /// <summary>
    /// Ons the share click.
    /// </summary>
    public void OnShareClick()
    {
        PlayClickSound();
        // Builds a plain-text ACTION_SEND intent and starts it from Unity's current activity. It
        // relies on Android Java interop, so it only works in an Android player.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), gameName);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), gamelink);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    /// <summary>
    /// Ons the sound click.
    /// </summary>
    public void OnSoundClick()
    {
        PlayClickSound();
        // Only flips the stored flag; SetAudio applies it to the mixer and the icons.
        PlayerManager.Instance.playerData.isSoundOn = !PlayerManager.Instance.playerData.isSoundOn;
        SetAudio();
    }

    /// <summary>
    /// Sets the audio.
    /// </summary>
    void SetAudio()
    {
        var isSoundOn = PlayerManager.Instance.playerData.isSoundOn;
        if (isSoundOn)
        {
            // The exposed "vol" parameter is in decibels: 0 leaves the level unchanged and -80 is
            // the mixer's floor, which is effectively silent.
            m_AudioMixer.SetFloat("vol", 0);
        }
        else
        {
            m_AudioMixer.SetFloat("vol", -80);
        }
        // Exactly one of the two icons is visible at a time.
        m_SoundOn.SetActive(isSoundOn);
        m_SoundOff.SetActive(!isSoundOn);
    }
}
