using UnityEngine;

[System.Serializable]
public class ParticleTrigger : MonoBehaviour
{
	[Header("把這腳本掛在帶有ParticleSystem的動畫物件, 或把ParticleSystem取名 呼死")]
	public ParticleSystem Particles;
	
    // Use this for initialization
    public virtual void Start ()
    {
        // Lookup order: inspector field, then this object or its children, then a scene object
        // with that name.
        if( !Particles)
		Particles = gameObject.GetComponentInChildren( typeof(ParticleSystem)) as ParticleSystem;
		
		// GameObject.Find returns null when no such object exists; Particles then stays empty.
		if( !Particles)
		Particles = GameObject.Find( "呼死")?.GetComponent< ParticleSystem>();
        
		
		if( Particles)
		Particles.enableEmission = false ;
    }

    public virtual void PlayParticles()
    {
        if( !Particles)
	    return ;
        // Emission is turned off at start so the system stays silent until a Y press enables it
        // here.
        Particles.enableEmission = true ;
        Particles.Play();
    }
	
	// Update is called once per frame
	public virtual void Update ()
	{
	 if( Input.GetKeyDown( KeyCode.Y))
	 PlayParticles();	
	}
}
