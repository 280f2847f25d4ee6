/*
 * Plays the assigned clip at the position of each collider that enters this object's trigger.
 */
using UnityEngine;

[System.Serializable]
public class bonbon : MonoBehaviour
{
	public virtual void Start ()
	{
	}
	
	public AudioClip aiai;

	public virtual void OnTriggerEnter(Collider other)
	{
	AudioSource.PlayClipAtPoint(aiai, other.transform.position);
        }


	// Update is called once per frame
	public virtual void Update ()
	{
	}
}
