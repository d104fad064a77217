/*
 * Animator parameter hashes computed once from their names, so callers such as CoinStatus set
 * triggers by int rather than by string.
 */
using UnityEngine;

public class HashId
{
    public static int wrongAnswer = Animator.StringToHash("WrongAnswer");
    public static int shake = Animator.StringToHash("Shake");
    public static int scaleInOut = Animator.StringToHash("ScaleInOut");
    public static int easeIn = Animator.StringToHash("EaseIn");
    public static int easeOut = Animator.StringToHash("EaseOut");
    public static int scaleIn = Animator.StringToHash("ScaleIn");
    public static int scaleOut = Animator.StringToHash("ScaleOut");
}
