using UnityEngine;

public partial class GGG : MonoBehaviour {
	public float fff;
	public float speedX;
	private Rigidbody2D bdy;
	private Animator animator;
	
	
	public GGG() {
		fff = 8888f;
		speedX = 33f;
	}
	private void Start() {
		 bdy = GetComponent< Rigidbody2D>();
		 animator= GetComponent< Animator>();
	}
	private void Update () {
		if (Input.GetButtonUp ("Jump"))//просто для сходства с джампом
		{
			// The jump force is applied on button release, not press; the x component reuses the
			// current horizontal velocity as a force.
			bdy.AddForce(new Vector2(bdy.velocity.x,fff));
		}
		float speed = Input.GetAxis("Horizontal");
		speed *= speedX;
		bdy.velocity = new Vector2(speed,bdy.velocity.y);// просто переменная для скорости на горизонтали
		// Animator parameter "sp" gets the absolute speed.
		if (speed<0){speed=-speed;}//просто на всякий случай так легче построить аниматор
		animator.SetFloat("sp",speed);
	}
}
