/*
 * Manages the one or two rows of answer slots for the current question. SetUpAnswers stores the
 * answer words and copies as many slots as each word has letters from the fixed row arrays into
 * the cache arrays. Every later check, insertion, shake and reveal runs only over those caches.
 * Options fill row one left to right first, then row two, and once all cached slots are occupied
 * the placed letters are joined and compared with the stored words.
 */
using UnityEngine;

public class AnswersHandler : MonoBehaviour
{
    public GameObject answersRowOne;
    public Answer[] rowOneAnswers;
    public Answer[] rowOneAnswersCache;

    public GameObject answersRowTwo;
    public Answer[] rowTwoAnswers;
    public Answer[] rowTwoAnswersCache;

    private string[] answer;

    /// <summary>
    /// An empty cache counts as fully occupied, so with a one-word answer the row-two check is true
    /// as soon as row one is full.
    /// </summary>
    public bool AllAnswersOccupied() {
        if (IsAllRowOneOccupied() && IsAllRowTwoOccupied())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// For one word the placed string must occur within the word; the row has one slot per
    /// single-letter option, so this means an exact match. For two words the joined rows must
    /// contain the joined words, e.g. answer {"ICE","CREAM"} needs row one plus row two to contain
    /// "ICECREAM". Any other word count gives false.
    /// </summary>
    public bool IsCorrectAnswerEntered()
    {
        if (answer.Length == 1)
        {
            if (answer[0].Contains(WhatIsWrittenInRowOne()))
            {
                return true;
            }
            return false;
        }
        
        if(answer.Length == 2)
        {
            if ((WhatIsWrittenInRowOne() + WhatIsWrittenInRowTwo()).Contains(answer[0] + answer[1]))
            {
                return true;
            }
            return false;
        }
        
        return false;
    }

    public void ShakeAllAnswers()
    {
        for(int i = 0; i < rowOneAnswersCache.Length; i++) {
            rowOneAnswersCache[i].ShakeOption();
        }

        for (int i = 0; i < rowTwoAnswersCache.Length; i++)
        {
            rowTwoAnswersCache[i].ShakeOption();
        }
    }

    /// <summary>
    /// Reads each cached slot's placed label, so it needs every slot to be occupied; an empty slot
    /// has no option to read.
    /// </summary>
    public string WhatIsWrittenInRowOne()
    {
        string finalResult = string.Empty;

        for (int i = 0; i < rowOneAnswersCache.Length; i++)
        {
            finalResult = finalResult + rowOneAnswersCache[i].optionInsertedCache.label.text;
        }

        return finalResult;
    }

    public string WhatIsWrittenInRowTwo()
    {
        string finalResult = string.Empty;

        for (int i = 0; i < rowTwoAnswersCache.Length; i++)
        {
            finalResult = finalResult + rowTwoAnswersCache[i].optionInsertedCache.label.text;
        }

        return finalResult;
    }

    private bool IsAllRowOneOccupied()
    {
        int totalCount = 0;
        for (int i = 0; i < rowOneAnswersCache.Length; i++)
        {
            if (rowOneAnswersCache[i].isOccupied)
            {
                totalCount++;
            }
        }
        if(totalCount == rowOneAnswersCache.Length)
        {
            return true;
        }
        return false;
    }
    
    private bool IsAllRowTwoOccupied()
    {
        int totalCount = 0;
        for (int i = 0; i < rowTwoAnswersCache.Length; i++)
        {
            if (rowTwoAnswersCache[i].isOccupied)
            {
                totalCount++;
            }
        }
        if (totalCount == rowTwoAnswersCache.Length)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Row two is tried only when row one has no free slot, row two has cached slots and its row
    /// object is active. When no slot is free, the option stays where it is.
    /// </summary>
    public void InsertOptionInAnswers(Option optionToInsert)
    {
        int position = positionToInsertAtRowOne();
        if (position != -1)
        {
            rowOneAnswersCache[position].InsertOptionHere(optionToInsert);
        }
        else if(rowTwoAnswersCache.Length != 0 && answersRowTwo.activeSelf)
        {
            position = positionToInsertAtRowTwo();
            if (position != -1)
            {
                rowTwoAnswersCache[position].InsertOptionHere(optionToInsert);
            }
        }
        
    }

    private int positionToInsertAtRowOne()
    {
        for(int i = 0; i < rowOneAnswersCache.Length; i++)
        {
            if (!rowOneAnswersCache[i].isOccupied)
            {
                return i;
            }
        }
        return -1;
    }

    private int positionToInsertAtRowTwo()
    {
        for (int i = 0; i < rowTwoAnswersCache.Length; i++)
        {
            if (!rowTwoAnswersCache[i].isOccupied)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Word 0 goes to row one and word 1 to row two; any further words get no row.
    /// </summary>
    public void SetUpAnswers(string[] answers)
    {
        answer = answers;
        for (int i = 0; i < answers.Length; i++)
        {
            if(i == 0)
            {
                answersRowOne.SetActive(true);
                EnableAnswersOneBox(answers[i]);
            }
            if (i == 1)
            {
                answersRowTwo.SetActive(true);
                EnableAnswersTwoBox(answers[i]);
            }
        }
    }

    private void EnableAnswersOneBox(string answersValue)
    {
        // The cache is sized to the word, so the word may be no longer than rowOneAnswers. Slots
        // past its length stay inactive from the last reset.
        rowOneAnswersCache = new Answer[answersValue.Length];
        for(int i = 0;i< answersValue.Length; i++)
        {
            rowOneAnswers[i].gameObject.SetActive(true);
            rowOneAnswersCache[i]  = rowOneAnswers[i];
            // Prefixing string.Empty turns the char into a one-letter string for SetAnswer.
            rowOneAnswersCache[i].SetAnswer(string.Empty + answersValue[i]);
        }
    }

    private void EnableAnswersTwoBox(string answersValue)
    {
        rowTwoAnswersCache = new Answer[answersValue.Length];
        for (int i = 0; i < answersValue.Length; i++)
        {
            rowTwoAnswers[i].gameObject.SetActive(true);
            rowTwoAnswersCache[i] = rowTwoAnswers[i];
            rowTwoAnswersCache[i].SetAnswer(string.Empty + answersValue[i]);
        }
    }

    /// <summary>
    /// Each cached slot first returns its placed option to its parent and then shows its correct
    /// letter.
    /// </summary>
    public void RemoveAllAnsweredByUser()
    {
        for (int i = 0; i < rowOneAnswersCache.Length; i++)
        {
            rowOneAnswersCache[i].ShowAnswerToUser();
        }
        for (int i = 0; i < rowTwoAnswersCache.Length; i++)
        {
            rowTwoAnswersCache[i].ShowAnswerToUser();
        }
    }

    //reset
    public void ResetAnswersToDefault()
    {
        // Empty caches make every cache-based loop do nothing until SetUpAnswers runs again. All
        // fixed slots are still reset and hidden.
        answer = new string[0];
        rowOneAnswersCache = new Answer[0];
        rowTwoAnswersCache = new Answer[0];

        answersRowOne.SetActive(false);
        for (int i = 0; i < rowOneAnswers.Length; i++)
        {
            rowOneAnswers[i].ResetAnswer();
        }

        answersRowTwo.SetActive(false);
        for (int i = 0; i < rowTwoAnswers.Length; i++)
        {
            rowTwoAnswers[i].ResetAnswer();
        }
    }
}
