/*
 * Fills the row of option buttons with the answer letters, padded with random letters and
 * shuffled. The array overload joins the words, tops them up with random capitals to 20 letters,
 * scrambles the result and labels one option per letter.
 */
using UnityEngine;
using System.Text;

public class OptionsHandler : MonoBehaviour
{
    public Option[] optionsList;

    public void SetUpAllOptions(string optionString)
    {
        for(int i = 0; i < optionString.Length; i++)
        {
            optionsList[i].ResetOption(string.Empty + optionString[i]);
        }
    }

    public void SetUpAllOptions(string[] answerArray)
    {
        string allAnswersWithout = string.Empty;

        for(int i = 0; i < answerArray.Length; i++)
        {
            allAnswersWithout = allAnswersWithout + answerArray[i];
        }

        // Strings of 20 letters or more get no filler. For example, ICE plus CREAM is 8 letters,
        // so 12 random letters are added. The final string must fit in optionsList, one option per
        // letter.
        if(allAnswersWithout.Length != 20)
        {

            int charsToBeGenerated = 20 - allAnswersWithout.Length;

            allAnswersWithout = allAnswersWithout + GenerateRemainingChars(charsToBeGenerated);

        }

        ScrambleAndSetString(allAnswersWithout);
        
    }

    private string GenerateRemainingChars(int lengthOfChars)
    {
        string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        char[] stringChars = new char[lengthOfChars];
        System.Random random = new System.Random();

        for (int i = 0; i < stringChars.Length; i++)
        {
            stringChars[i] = chars[random.Next(chars.Length)];
        }

        return new string(stringChars);
    }

    private void ScrambleAndSetString(string optionString)
    {
        System.Random random = new System.Random();
        var sb = new System.Text.StringBuilder();
        sb.Append(optionString);
        // Makes as many random pair swaps as there are letters. Swaps only move letters, so every
        // answer letter stays present.
        for (int i = sb.Length, swap = 0; swap < i; swap++)
        {
            int destIn = random.Next() % i;
            int sourceIn = random.Next() % i;

            var ic = sb[destIn];
            sb[destIn] = sb[sourceIn];
            sb[sourceIn] = ic;
        }

        for (int i = 0; i < sb.Length; i++)
        {
            optionsList[i].ResetOption(string.Empty + sb[i]);
        }

    }

    public void ResetAllOptions()
    {
        for(int i =0;i < optionsList.Length; i++)
        {
            optionsList[i].SendBackToParent();
        }
    }

}
