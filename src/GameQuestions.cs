/*
 * Holds the question list. An index at or past its length means every question is done, and
 * GetQuestion expects an index below that.
 */
using UnityEngine;

public class GameQuestions : MonoBehaviour
{
    public Question[] allQuestions;

    public Question GetQuestion(int questionIndex)
    {
        return allQuestions[questionIndex];
    }

    public bool IsAllQuestionsFinished(int questionLastLoaded)
    {
        if(questionLastLoaded >= allQuestions.Length)
        {
            return true;
        }
        return false;
    }
}
