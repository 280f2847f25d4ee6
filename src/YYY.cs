/*
 * Flips the object to face the way horizontal input points, keeping a facing flag in step with its
 * mirrored x scale.
 */
using UnityEngine;

public partial class YYY : MonoBehaviour {
	private bool fcRight;
	
	public YYY() {
		fcRight = true;
	}
	private void Start() {
	}
	private void Update() {
		float move = Input.GetAxis("Horizontal");
		// Zero input keeps the current facing.
		if (move>0 && !fcRight)
		{
			doFlip();
		} else if (move<0 && fcRight)
		{
			doFlip();
		}
	}
	private void doFlip() {
		fcRight = !fcRight;
		Vector3 scale = transform.localScale;
		scale.x = scale.x*-1;
		transform.localScale = scale;
	}
}
