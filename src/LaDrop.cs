/*
 * Lets the player drag the object with the mouse while keeping its current depth from the camera,
 * and hides the cursor during the drag.
 */
using UnityEngine;

[System.Serializable]
public class LaDrop : MonoBehaviour
{
    private  float z = 0.0f;
    private Vector3 offset ;
    private Vector3 cursorPos ;
    private Vector3 newPosition ;

    public virtual void OnMouseDown()
    {
        Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
        z = screenSpace.z;
        cursorPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, z);
        // Storing the gap between the object and the cursor's world point stops the object from
        // jumping to centre on the cursor when a drag begins.
        offset = transform.position - Camera.main.ScreenToWorldPoint(cursorPos);
   	 Cursor.visible = false;
    
    }

    public virtual void OnMouseDrag()
    {
        cursorPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, z);
        newPosition = Camera.main.ScreenToWorldPoint(cursorPos) + offset;
        transform.position = newPosition;
    }
    
    public virtual void OnMouseUp()
    {
   	Cursor.visible = true;
    }
}
