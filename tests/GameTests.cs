/*
 * Plays the quiz game end to end through its Scene by clicking named buttons, advancing time with
 * Wait and reading the screen text, the console output and the saved PlayerData. The constructor
 * points PERSISTENT_DATA_PATH at a fresh temporary folder and redirects Console output before
 * building the Scene, so saves land there and ad and activity messages are captured in m_Output.
 * Dispose reverses each step. Type, AnswerRight and AnswerAndContinue build whole answers from
 * single clicks. The coin assertions assume a starting balance of 100.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.Purchasing;
using Xunit;

// The scripts share static events and the stand-in engine, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scene, by clicks and waits.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own folder, so one test's save never reaches the next; Dispose
    /// deletes it recursively.
    /// </summary>
    readonly string m_SaveFolder = Directory.CreateTempSubdirectory("save").FullName;
    readonly StringWriter m_Output = new StringWriter();
    /// <summary>
    /// Kept so Dispose can put the real console back after the redirect.
    /// </summary>
    readonly TextWriter m_Console = Console.Out;
    /// <summary>
    /// Not readonly, because a test can unload the scene and build a new one to act as a restart.
    /// </summary>
    Scene m_Scene;

    public GameTests()
    {
        // Set before the Scene is built, so the save written at startup already goes to the
        // temporary folder.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", m_SaveFolder);
        Console.SetOut(m_Output);
        m_Scene = new Scene();
    }

    public void Dispose()
    {
        m_Scene.Unload();
        Console.SetOut(m_Console);
        // A static flag, so a test that turns payment on would otherwise let later tests'
        // purchases succeed.
        StoreStandIn.acceptsPayment = false;
        Directory.Delete(m_SaveFolder, true);
    }

    string Screen => m_Scene.Screen();
    int Coins => PlayerManager.Instance.Coins;
    /// <summary>
    /// Looked up from questionToLoad on each read, so after Continue it returns the next question.
    /// </summary>
    Question CurrentQuestion => m_Scene.gameManager.gameQuestions.GetQuestion(m_Scene.gameManager.questionToLoad);
    /// <summary>
    /// Reads the file from disk, so it shows only what has been written, not the in-memory player.
    /// </summary>
    PlayerData Saved => DataSerialization.Load<PlayerData>("PlayerData.dat");

    void Click(params string[] names)
    {
        // Click returns false when no shown object has that name, and the failure message names
        // it.
        foreach (var name in names) Assert.True(m_Scene.Click(name), name + " is not shown");
    }

    /// <summary>
    /// Clicks, for each letter, a letter button with that label that is still in its cell.
    /// </summary>
    void Type(string letters)
    {
        // Only buttons still parented to their own cell count, so an answer with a repeated letter
        // uses a different button each time; First throws if none is left.
        foreach (char letter in letters)
            Click(m_Scene.gameManager.optionHandler.optionsList
                .First(option => option.transform.parent == option.parentTransform && option.label.text == letter.ToString()).name);
    }

    /// <summary>
    /// Rows are concatenated, so row one's slots fill before row two's.
    /// </summary>
    void AnswerRight() => Type(string.Concat(CurrentQuestion.answer));

    void AnswerAndContinue()
    {
        AnswerRight();
        Click("Continue");
        // Gives the switch to the next question time to finish before the next check.
        m_Scene.Wait(2);
    }

    [Fact]
    public void FirstStartGivesTheStartingPlayerAndARestartFindsTheSave()
    {
        Assert.Contains("Coins: 100", Screen);
        Assert.Contains("SoundOn: sound_on", Screen);
        Assert.True(File.Exists(Path.Combine(m_SaveFolder, "PlayerData.dat")));

        Click("Play");
        AnswerAndContinue();
        Click("Sound");
        m_Scene.Quit();
        m_Scene.Unload();
        m_Scene = new Scene();
        Assert.Contains("Coins: 110", Screen);
        Assert.Contains("SoundOff: sound_off", Screen);
        Click("Play");
        Assert.Contains("LEVEL 2", Screen);

        m_Scene.Unload();
        // Invalid JSON makes the next start load an empty player with 0 coins and LEVEL 1, not the
        // 100-coin starting player, while sound stays off.
        File.WriteAllText(Path.Combine(m_SaveFolder, "PlayerData.dat"), "{ not json");
        m_Scene = new Scene();
        Assert.Contains("Coins: 0", Screen);
        Assert.Contains("SoundOff: sound_off", Screen);
        Click("Play");
        Assert.Contains("LEVEL 1", Screen);
    }

    [Fact]
    public void PlayShowsTheQuestion()
    {
        Click("Play");
        var question = CurrentQuestion;
        Assert.Contains("[GameScreen]", Screen);
        Assert.Contains("Level: LEVEL 1", Screen);
        Assert.Equal("HINT : " + question.hintText, m_Scene.gameManager.gameScreen.questionHint.text);
        for (int i = 0; i < question.emoji.Length; i++) Assert.Contains("Picture" + (i + 1) + ": " + question.emoji[i].name, Screen);
        var labels = m_Scene.gameManager.optionHandler.optionsList.Select(option => option.label.text).ToList();
        // Remove consumes one label per answer letter, so a letter that appears twice must be on
        // two buttons.
        Assert.Equal(20, labels.Count(label => label.Length == 1));
        foreach (char letter in question.answer[0]) Assert.True(labels.Remove(letter.ToString()), letter + " is missing");
        // One underscore per letter, so a three-letter answer shows "row 1: _ _ _".
        Assert.Contains("row 1: " + string.Join(" ", question.answer[0].Select(letter => "_")) + Environment.NewLine, Screen);
        Assert.DoesNotContain("row 2", Screen);
    }

    [Fact]
    public void LettersFillTheSlotsGoBackAndTurnRedOnAWrongAnswer()
    {
        Click("Play");
        AnswerAndContinue();
        var answers = m_Scene.gameManager.answersHandler;
        var question = CurrentQuestion;
        // The second question has two rows; this fills row one and the first slot of row two.
        Type(question.answer[0] + question.answer[1][0]);
        Assert.Equal(question.answer[0][0].ToString(), answers.rowOneAnswers[0].optionInsertedCache.label.text);
        var letter = answers.rowTwoAnswers[0].optionInsertedCache;
        Assert.Equal(question.answer[1][0].ToString(), letter.label.text);
        // Clicking the filled slot sends the letter back to its own cell.
        Click("Slot2.1");
        Assert.Equal(letter.parentTransform, letter.transform.parent);
        Assert.Contains("row 2: _ ", Screen);

        // Fills the remaining slots with row two's letters in reverse order, a wrong answer. Row
        // one's letters are then marked with "!", and the marks are gone after one second.
        Type(new string(string.Concat(question.answer).Skip(question.answer[0].Length).Reverse().ToArray()));
        Assert.DoesNotContain("[CorrectScreen]", Screen);
        Assert.Contains("row 1: " + string.Join(" ", question.answer[0].Select(placed => placed + "!")), Screen);
        m_Scene.Wait(1);
        Assert.DoesNotContain("!", Screen);
    }

    [Fact]
    public void ARightAnswerEarnsTenCoinsAndGoesOnToTheNextQuestion()
    {
        Click("Play");
        foreach (int level in new[] { 1, 2 })
        {
            bool twoRows = CurrentQuestion.answer.Length == 2;
            Assert.Equal(level == 2, twoRows);
            // Cleared so the interstitial check sees only this round's output.
            m_Output.GetStringBuilder().Clear();
            AnswerRight();
            Assert.Contains("[CorrectScreen]", Screen);
            Assert.Contains("CoinsEarned: +10", Screen);
            Click("Continue");
            m_Scene.Wait(2);
            // Ten coins per level: 110 after level 1, 120 after level 2.
            Assert.Equal(100 + level * 10, Coins);
            Assert.Equal(level, Saved.currentLevel);
            Assert.Contains("Level: LEVEL " + (level + 1), Screen);
            Assert.Contains("Picture1: " + CurrentQuestion.emoji[0].name, Screen);
            Assert.Contains("Interstitial ad shown", m_Output.ToString());
        }
    }

    [Fact]
    public void DoubleCoinsMakesTheRewardFifty()
    {
        Click("Play");
        AnswerRight();
        Click("DoubleCoins");
        Assert.Contains("CoinsEarned: +50", Screen);
        // After doubling, Continue is the only button left.
        Assert.Contains("buttons: Continue" + Environment.NewLine, Screen);
        Click("Continue");
        m_Scene.Wait(2);
        Assert.Equal(150, Coins);
    }

    [Fact]
    public void HintAndAnswerCostCoinsOrOpenTheShop()
    {
        Click("Play");
        Click("Hint");
        // A hint costs 5 (100 to 95) and the answer costs 50 (95 to 45).
        Assert.Equal(95, Coins);
        Assert.Contains("HintText: HINT : " + CurrentQuestion.hintText, Screen);
        Click("AnswerByCoins");
        Assert.Equal(45, Coins);
        Assert.Contains("row 1: " + string.Join(" ", CurrentQuestion.answer[0].Select(letter => "[" + letter + "]")), Screen);
        Assert.DoesNotContain("AnswerByCoins", Screen);

        // The right answer earns 10, giving 55, and the new question shows the answer button
        // again.
        AnswerAndContinue();
        Assert.Contains("AnswerByCoins", Screen);
        Assert.DoesNotContain("HintText", Screen);
        while (Coins >= 5) Click("Hint");
        Assert.Equal(0, Coins);
        Click("Hint");
        Assert.Contains("[CoinScreen]", Screen);
        Click("ShopBack");
        m_Scene.Wait(1);
        // With 0 coins, both the hint and the answer open the shop and spend nothing.
        Click("AnswerByCoins");
        Assert.Contains("[CoinScreen]", Screen);
        Assert.Equal(0, Coins);
    }

    [Fact]
    public void AnswerByAdRevealsTheAnswerForAVideo()
    {
        Click("Play");
        Click("AnswerByAd");
        Assert.Contains("Rewarded video ad shown", m_Output.ToString());
        Assert.Contains("row 1: " + string.Join(" ", CurrentQuestion.answer[0].Select(letter => "[" + letter + "]")), Screen);
        Assert.Equal(100, Coins);
    }

    [Fact]
    public void TheShopFailsUnpaidAndAddsThePackWhenPaid()
    {
        Click("Shop");
        foreach (var pack in new[] { "Buy100", "Buy400", "Buy700", "Buy1000" })
        {
            Click(pack);
            Assert.Contains("[PurchaseFailScreen]", Screen);
            Click("FailOK");
            m_Scene.Wait(1);
            Assert.DoesNotContain("[PurchaseFailScreen]", Screen);
        }
        // Four failed purchases leave the balance at 100.
        Assert.Equal(100, Coins);

        StoreStandIn.acceptsPayment = true;
        Click("Buy400");
        Assert.Contains("CoinsBought: +400", Screen);
        Assert.Equal(500, Coins);
        // 500 plus the 700 pack gives 1200.
        Click("SuccessOK", "Buy700", "ShopBack");
        Assert.Equal(1200, Coins);
        Click("Play");
        AnswerRight();
        m_Output.GetStringBuilder().Clear();
        Click("Continue");
        // After a purchase, Continue shows no interstitial ad.
        Assert.DoesNotContain("Interstitial ad shown", m_Output.ToString());
    }

    [Fact]
    public void FreeCoinsRewardsFive()
    {
        Click("Shop", "FreeCoins");
        Assert.Contains("[RewardScreen]", Screen);
        Assert.Equal(105, Coins);
    }

    [Fact]
    public void TheLastAnswerCompletesTheGameAndPlayAgainRestarts()
    {
        Click("Play");
        int questions = m_Scene.gameManager.gameQuestions.allQuestions.Length;
        // One right answer per question runs through every question to the completion screen.
        for (int i = 0; i < questions; i++) AnswerAndContinue();
        Assert.Contains("[GameCompleteScreen]", Screen);
        Click("PlayAgain");
        Assert.Contains("Level: LEVEL 1", Screen);
        // PlayAgain also writes level 0 to the save.
        Assert.Equal(0, Saved.currentLevel);
    }

    [Fact]
    public void SoundFlipsTheIconsAndVolumeAndIsSavedOnQuit()
    {
        Click("Sound");
        Assert.Contains("SoundOff: sound_off", Screen);
        Assert.DoesNotContain("SoundOn", Screen);
        // The mixer's "vol" is -80 when sound is off and 0 when it is on.
        Assert.True(m_Scene.mixer.GetFloat("vol", out float volume) && volume == -80);
        // The save still says on here; the new setting is written only by Quit.
        Assert.True(Saved.isSoundOn);
        m_Scene.Quit();
        Assert.False(Saved.isSoundOn);
        Click("Sound");
        Assert.Contains("SoundOn: sound_on", Screen);
        Assert.True(m_Scene.mixer.GetFloat("vol", out volume) && volume == 0);
    }

    [Fact]
    public void ShareMoreGamesHelpAndBack()
    {
        Click("Share", "MoreGames");
        Assert.Matches("Starts activity .*ACTION_SEND.*Guess the Neighbour Flag.*https://play.google.com/store/apps/details", m_Output.ToString());
        Assert.Contains("Opens https://play.google.com/store/apps/developer", m_Output.ToString());
        Click("Play", "Help");
        Assert.Contains("HelpText: ", Screen);
        Click("CloseHelp");
        Assert.DoesNotContain("HelpText", Screen);
        Click("Back");
        m_Scene.Wait(1);
        Assert.DoesNotContain("[GameScreen]", Screen);
        Assert.Contains("[MenuScreen]", Screen);
    }
}
