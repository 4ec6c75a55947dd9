/*
 * Component whose Start, Update and OnMouseDown handlers have empty bodies.
 */
using UnityEngine;

public class aurabehavior : MonoBehaviour
{
    bool status;
    Animator anim;
	void Start ()
    {
		
	}
	
	
	void Update ()
    {
		
	}

    void OnMouseDown()
    {
    }
}
