/*
 * Component with empty Start and Update; it does nothing when run.
 */
using UnityEngine;

public class QuestionSetUp : MonoBehaviour
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
