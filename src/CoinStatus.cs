/*
 * Plays the coin display's ScaleInOut trigger on the Animator found on the same object.
 */
using UnityEngine;

public class CoinStatus : MonoBehaviour
{
    Animator m_Animator;
	// Use this for initialization
	void Awake ()
    {
        m_Animator = GetComponent<Animator>();
	}
	
    public void PlayAnimation()
    {
        m_Animator.SetTrigger(HashId.scaleInOut);
    }
}
