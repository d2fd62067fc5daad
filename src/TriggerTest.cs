/*
 * On start, points the Begin delegate of this object's Trigger at a method that prints a message.
 */
using UnityEngine;

public class TriggerTest : MonoBehaviour 
{
	private Trigger Trig;
	
	void Start () 
	{
		Trig = gameObject.GetComponent<Trigger>();
		Trig.Begin.Method = this.Begin;
	}

	void Update () 
	{	
	}
	
	void Begin()
	{
		print ("Level Complete");
	}
}
