/*
 * Plays the assigned clip once at the object's position when G is pressed, and ignores repeat
 * requests until the clip's length has passed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class SoundTrigger : MonoBehaviour
{
	[Header("把一個聲音拉給以下 Sound, 腳本掛在動畫物件上")]
	public AudioClip sound;
		
	private  bool playing = false;
	
	public virtual void PlayOnce()
	{
		if( !sound)
			return;
		if( playing)
			return;
	    	playing = true;
		StartCoroutine( playSound());
	}
	
	private IEnumerator  playSound()
	{
		AudioSource.PlayClipAtPoint( sound, transform.position);
		// Waiting for the clip's length keeps playing set until the sound has had time to finish.
		yield return new WaitForSeconds( sound.length);
        	playing = false;
	}
	
	public virtual void Start()
	{
	}
		
	// Update is called once per frame
	public virtual void Update ()
	{
        if( Input.GetKeyDown( KeyCode.G))
			PlayOnce();
	}
}
