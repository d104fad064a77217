/*
 * One puzzle: hint text, emoji images and the answer words, of which the first one or two become
 * answer rows.
 */
using UnityEngine;

[System.Serializable]
public class Question
{
    public string hintText;
    public Sprite[] emoji;
    public string[] answer;
}
