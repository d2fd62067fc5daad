/*
 * Moves a networked 2D character from input, and only the owning peer's copy stays enabled. Each
 * frame it sets horizontal velocity from the Horizontal axis and checks for ground with a small
 * circle overlap.
 */
using UnityEngine;

public class SidescrollerControl : MonoBehaviour {
	
	public float speed = 10f;
	public float jumpSpeed = 700f;
	private bool grounded = false;
	private bool jumpTriggered = true;
	private float groundRadius = 0.2f;
	public Transform groundCheck;
	public LayerMask whatIsGround;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Awake () {
		if(!networkView.isMine) {
			enabled = false;	
		}
	}
	
	// Check for ground, then move and jump
	void Update () {
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		
		float horizontal = Input.GetAxis("Horizontal");	
		
		rigidbody2D.velocity = new Vector2(horizontal * speed, rigidbody2D.velocity.y);
		
		// jumpTriggered requires Jump to be released between jumps, so holding it applies the
		// force once.
		if(Input.GetAxis("Jump") > 0 && grounded && jumpTriggered) {
			rigidbody2D.AddForce(new Vector2(0, jumpSpeed));
			jumpTriggered = false;
		}	
		
		if(Input.GetAxis("Jump") <= 0) {
			jumpTriggered = true;	
		}
	}
}
