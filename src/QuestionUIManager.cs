/*
 * Component holding an Image reference named flagImage; it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionUIManager : MonoBehaviour
{
    public Image flagImage;

   

}
