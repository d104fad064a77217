/*
 * Central game flow: it loads the question at the player's saved level into the options and answer
 * rows. Each option press fills a slot, and once every slot is full it either opens the correct
 * screen or shakes the placed letters. Requests from the game, coin and correct screens arrive
 * through their static events and run directly or through a rewarded ad. The ad's finish event
 * then grants coins, boosts the reward or reveals the answer.
 */
using UnityEngine;


public class GameManager : MonoBehaviour
{
    public int questionToLoad;
    public GameQuestions gameQuestions;
    public OptionsHandler optionHandler;
    public AnswersHandler answersHandler;

    [SerializeField]
    private ScreenManager m_ScreenManager;
    public GameScreen gameScreen;
    [SerializeField]
    protected AudioSource m_AudioSource;
    [SerializeField]
    protected AudioClip m_ClickAudio;
    [SerializeField]
    private AudioClip m_CorrectAnsClip;
    [SerializeField]
    private AdManager m_AdManager;

    public CorrectScreen m_CorrectScreen;

	void Start ()
    {
        // Start runs after every Awake, so PlayerManager has loaded its saved level by now.
        questionToLoad = PlayerManager.Instance.CurrentLevel;
    }

    private void OnEnable()
    {
        Option.OptionPressedByUser += OnOptionPressedByUser;
        GameScreen.SendMessageToGameManager += OnMessageReceivedFromGameScreen;
        CoinsScreen.SendMessageToGameManager += OnMessageReceivedFromGameScreen;
        CorrectScreen.SendMessageToGameManager += OnMessageReceivedFromGameScreen;
        AdManager.AdFinishEvent += OnVideoAdFinished;
    }

    private void OnDisable()
    {
        Option.OptionPressedByUser -= OnOptionPressedByUser;
        GameScreen.SendMessageToGameManager -= OnMessageReceivedFromGameScreen;
        AdManager.AdFinishEvent -= OnVideoAdFinished;
        CorrectScreen.SendMessageToGameManager -= OnMessageReceivedFromGameScreen;
        CoinsScreen.SendMessageToGameManager -= OnMessageReceivedFromGameScreen;
    }

    /// <summary>
    /// Past the last question, the completion screen opens and nothing is reset. Otherwise answers
    /// are reset before options: resetting answers drops the slot references without moving
    /// options, and ResetAllOptions then moves every option back under its own parent.
    /// </summary>
    public void StartNewQuestion()
    {  
        if (gameQuestions.IsAllQuestionsFinished(questionToLoad))
        {
            m_ScreenManager.ToggleScreen(ScreenType.GameCompleteScreen, true);
        }
        else
        {       
            answersHandler.ResetAnswersToDefault();
            optionHandler.ResetAllOptions();
            Question question = gameQuestions.GetQuestion(questionToLoad);
            gameScreen.SetQuestionDetails(question);
            optionHandler.SetUpAllOptions(question.answer);
            answersHandler.SetUpAnswers(question.answer);
        }
    }

    public void StartNextQuestion()
    {
        // The setter saves the level before the question loads, so quitting after this point
        // resumes at the new question.
        questionToLoad = questionToLoad + 1;
        PlayerManager.Instance.CurrentLevel = questionToLoad;
        StartNewQuestion();
        m_ScreenManager.ToggleScreen(ScreenType.CorrectScreen, false);
        m_AdManager.ShowInterstitialAd(); 
    }

    public void OnMessageReceivedFromGameScreen(GameActionType actionType)
    {
        switch(actionType)
        {
            case GameActionType.SHOW_ANSWER_BY_COINS:
                answersHandler.RemoveAllAnsweredByUser();
                break;
            case GameActionType.SHOW_ANSWER_BY_ADS:
                m_AdManager.ShowRewardAd(VideoAdType.ShowAnswer);
                break;
            case GameActionType.SHOW_HINT_BY_COINS:
                gameScreen.ShowHintToUser();
                break;
            case GameActionType.FREE_COINS:
                m_AdManager.ShowRewardAd(VideoAdType.FreeCoin);
                break;
            case GameActionType.DOUBLE_COINS:
                m_AdManager.ShowRewardAd(VideoAdType.DoubleCoin);
                break;
        }
    }

    public void OnPlayAgain()
    {
        questionToLoad = 0;
        PlayerManager.Instance.CurrentLevel = 0;
        StartNewQuestion();
        m_ScreenManager.ToggleScreen(ScreenType.GameCompleteScreen, false);
        PlayClickSound();
    }

    /// <summary>
    /// The press always tries to fill a slot. If all slots are already full, InsertOptionInAnswers
    /// leaves the option in place and the check below runs again on the same full rows.
    /// </summary>
    public void OnOptionPressedByUser(string label, Option optionThatIsPressed)
    {
        answersHandler.InsertOptionInAnswers(optionThatIsPressed);
        PlayClickSound();
        //check if all answers are occupied
        if (answersHandler.AllAnswersOccupied())
        {
            if (answersHandler.IsCorrectAnswerEntered())
            {
                m_ScreenManager.ToggleScreen(ScreenType.CorrectScreen, true);
                m_AudioSource.PlayOneShot(m_CorrectAnsClip);
            }
            else
            {
                answersHandler.ShakeAllAnswers();
            }
        }

    }

    private void PlayClickSound()
    {
        m_AudioSource.PlayOneShot(m_ClickAudio);
    }

    private void OnVideoAdFinished(VideoAdType videoType)
    {    
        switch (videoType)
        {
            // A free-coin ad grants 5 coins, and the Coins setter saves them and refreshes every
            // coin label.
            case VideoAdType.FreeCoin:
                m_ScreenManager.ToggleScreen(ScreenType.RewardScreen, true);
                PlayerManager.Instance.Coins += 5;
                break;
            case VideoAdType.DoubleCoin:
                m_CorrectScreen.IncreaseCoinsByTimes();
                break;
            case VideoAdType.ShowAnswer:
                answersHandler.RemoveAllAnsweredByUser();
                break;
            case VideoAdType.None:
                break;
        }
    }
}
