/*
 * Animates a GUIText by game time. It starts at the left near the top with font 12. For the first
 * 4.5 seconds it shrinks its font in steps while drifting down. Between 5 and 6 seconds it snaps
 * to height 0.275 with font 18. From 3 seconds on it sweeps left and right.
 */
using UnityEngine;

[System.Serializable]
public class guiRightLeft : MonoBehaviour
{
    private int dir;

    public guiRightLeft()
    {
     dir = 1;}

    public virtual void Update()
    {
    if(Time.time<1){GetComponent< GUIText>().fontSize = 58;}
    if(Time.time<2 && Time.time>1){GetComponent< GUIText>().fontSize = 50;}
    if(Time.time<3 && Time.time>2){GetComponent< GUIText>().fontSize = 38;}
    if(Time.time<4 && Time.time>3){GetComponent< GUIText>().fontSize = 28;}

    if(Time.time<4.5f){transform.position=new Vector3(transform.position.x,(transform.position.y-0.13f*Time.deltaTime),transform.position.z);}
    if(Time.time<6 && Time.time>5){GetComponent< GUIText>().fontSize = 18;transform.position=new Vector3(transform.position.x,0.275f,transform.position.z);}
    // x moves 0.05 per second and reverses once it passes 0.98 or drops below -0.05, so the text
    // bounces between those bounds.
    if(Time.time>=3){transform.position=new Vector3(transform.position.x+dir*0.05f*Time.deltaTime,transform.position.y,transform.position.z);if(transform.position.x>0.98f){dir=-1;}if(transform.position.x<-0.05f){dir=1;}}
    }

    public virtual void Start()
    {
    transform.position=new Vector3(0.0f,transform.position.y,transform.position.z);transform.position=new Vector3(transform.position.x,0.875f,transform.position.z);GetComponent< GUIText>().fontSize = 12;}
}
