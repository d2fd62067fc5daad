/*
 * Forwards 2D trigger and collision callbacks to three SafeDelegate fields. Enter events run
 * Begin, stay events run Continue and exit events run End, for both trigger and solid contacts.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class Trigger : MonoBehaviour 
{
	public delegate void VoidMethod();
	public SafeDelegate Begin;
	public SafeDelegate Continue;
	public SafeDelegate End;
	
	void Start () 
	{
	}

	void Update () 
	{
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		Begin.Execute();
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		Continue.Execute();
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		End.Execute();
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		Begin.Execute();
	}
	
	void OnCollisionStay2D(Collision2D other)
	{
		Continue.Execute();
	}
	
	void OnCollisionExit2D(Collision2D other)
	{
		End.Execute();
	}
}
