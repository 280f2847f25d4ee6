/*
 * Draws the object's name in yellow just above its screen position. The label shows for 3.8
 * seconds after start and for 28 seconds after the mouse first enters the object. Two flags, set
 * and cleared by coroutines, decide when OnGUI draws it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShowWhoAmI : MonoBehaviour
{
    private  bool showHelp = false;
	private bool tempHelp = false;
	
	private int oldLabFntSz;

	public ShowWhoAmI()
	{
	oldLabFntSz = 13;}

    // Use this for initialization
    public virtual void Start()
    {StartCoroutine(shortHelp());}
    
    // Update is called once per frame
    public virtual void Update()
    {
    }
    public virtual IEnumerator shortHelp()
    {if(tempHelp){yield break;}
    tempHelp = true;yield return new WaitForSeconds(3.80f);
	tempHelp = false;}

    public virtual void OnMouseExit()
    {}

    public virtual void OnMouseEnter()
    {if(showHelp){return ;}
    showHelp = true;StartCoroutine(countingHelp());}
    public virtual void OnMouseOver()
    {}
	
    public virtual IEnumerator countingHelp()
    {yield return new WaitForSeconds(28.00f);
	showHelp = false;}

    public virtual void OnGUI()
    {if(showHelp){showHelpMsg();}
    if(tempHelp){showHelpMsg();}}

    public virtual void showHelpMsg()
    {
    oldLabFntSz = GUI.skin.label.fontSize; 
    GUI.skin.label.fontSize = 16;
    GUI.depth = -999;
    var screenPoint = Camera.main.WorldToScreenPoint(transform.position);
    var labelX = screenPoint.x;
    // GUI y grows downward, so the screen y is flipped and then raised by the 28-pixel label
    // height.
    var labelY = Screen.height - screenPoint.y - 28;
    GUI.color = Color.yellow;
     GUI.Label(new Rect (labelX,labelY,198,28),transform.gameObject.name);
      GUI.skin.label.fontSize = oldLabFntSz; }
}
