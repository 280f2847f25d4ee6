using UnityEngine;

public partial class GGG : MonoBehaviour {
	public float fff;
	public float speedX;
	private Rigidbody2D bdy;
	private Animator a;
	
	
	public GGG() {
		fff = 8888f;
		speedX = 33f;
	}
	private void Start() {
		 bdy = base.GetComponent< Rigidbody2D>();
		 a= base.GetComponent< Animator>();
	}
	private void Update () {
		if (Input.GetButtonUp ("Jump"))//просто для сходства с джампом
		{
			// The jump force is applied on button release, not press; the x component reuses the
			// current horizontal velocity as a force.
			bdy.AddForce(new Vector2(bdy.velocity.x,fff));
		}
		float c = Input.GetAxis("Horizontal");
		c *= speedX;
		bdy.velocity = new Vector2(c,bdy.velocity.y);// просто переменная для скорости на горизонтали
		// Animator parameter "sp" gets the absolute speed.
		if (c<0){c=-c;}//просто на всякий случай так легче построить аниматор
		a.SetFloat("sp",c);
	}
}
