using UnityEngine;

public class AnimationConroler : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Destroys the whole game object, not just this component.
	/// </summary>
	public void OnAniomEnd()
	{
		Destroy( this.gameObject );
	}
}
