/*
 * Moves the object up and down between two heights read from the main camera at start: the top of
 * the screen and one eighth of its height, both at distanceFromCamera depth. Each frame it steps
 * by speed and reverses past a bound; P pauses it.
 */
using UnityEngine;

[System.Serializable]
public class objUpDown : MonoBehaviour
{
    bool hold;

    public float speed;

    int dir;
    private  float MAX;
    private  float MIN;

    public float distanceFromCamera;

    public objUpDown()
    {speed = 2.58f;
    dir = -1;
    MAX = 1.98f;
    MIN = -10.25f;
    distanceFromCamera = 10.00f;}

    /// <summary>
    /// Start overwrites the constructor values of MAX and MIN.
    /// </summary>
    public virtual void Start()
    {var v3 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width  / 3, Screen.height , distanceFromCamera));
    MAX = v3.y;
    v3 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width  / 3, Screen.height/8, distanceFromCamera));MIN = v3.y;Debug.Log("Max=" + MAX + ", MIN=" + MIN);}

    // Update is called once per frame
    public virtual void Update()
    {
    // P toggles a pause; while held, position and direction are frozen.
    if(Input.GetKeyDown(KeyCode.P)){hold = !hold;}
    if(hold){return ;}
    transform.position =  new Vector3(transform.position.x,transform.position.y + speed*dir*Time.deltaTime ,transform.position.z);
    // Passing the top only flips direction, while passing the bottom also snaps y back to MIN.
    if(dir == 1)
    {if(transform.position.y<=MAX){}
    else{dir = -1;}}
    else
    {if(transform.position.y>=MIN){}
    else{dir = 1;transform.position=new Vector3(transform.position.x,MIN,transform.position.z);}}
    }
}
