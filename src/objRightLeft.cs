/*
 * Sweeps the object left and right across the top of the view at distanceFromCamera. Its bounds
 * are the world points under one fifth of the screen width and 133 pixels right of centre. Start
 * places it midway, and mySetup orders the bounds into minSmall and maxLarge, overwriting any
 * inspector values. Update moves it and reverses at each bound.
 */
using UnityEngine;

[System.Serializable]
public class objRightLeft : MonoBehaviour
{
    int dir;
    public float speedUp;
    public float distanceFromCamera;
    private float leftPos;
    private float rightPos;
    private  float yPosition;


    public float minSmall;
    public float maxLarge;

    private   float width;

    public objRightLeft()
    {
    dir = -1;
    speedUp = 3.58f;
    distanceFromCamera = 10.00f;
    yPosition = 1.58f;
    width = 5.0f;}

    public virtual void Start()
    {var v3 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width /5 , Screen.height, distanceFromCamera));yPosition = v3.y;

    leftPos = v3.x;

    v3 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2 + 133, Screen.height, distanceFromCamera));
    rightPos = v3.x;
 
    var middleX = (leftPos + rightPos) / 2;
 
    transform.position =new Vector3(middleX,yPosition,transform.position.z);
 
    mySetup();}
    

     public virtual void mySetup()
     {width = rightPos - leftPos;
    if( width < 0 )width = -width;

    minSmall = leftPos;
    maxLarge = rightPos;

    if( rightPos < minSmall )minSmall = rightPos;
    if( leftPos > maxLarge )maxLarge = leftPos;
     }

    // Update is called once per frame
    public virtual void Update()
    {
    transform.position =  new Vector3(transform.position.x + dir * 0.1f * Time.deltaTime*width*speedUp,transform.position.y ,transform.position.z);

    if(transform.position.x<minSmall){dir=1;}
    if(transform.position.x>maxLarge){dir=-1;}
    }
}
