/*
 * Snaps this object to another object's world position and rotation and parents it there, at Awake
 * from RootObjcet or later through Initialize.
 */
using UnityEngine;

public class Attacher : MonoBehaviour 
{
	public GameObject RootObjcet;
	
	public void Initialize( GameObject AttachObj )
	{
		gameObject.transform.position = AttachObj.transform.position;
		gameObject.transform.rotation = AttachObj.transform.rotation;
		// Parenting after the copy keeps the pose just set, so the object follows the target with
		// no offset.
		gameObject.transform.parent = AttachObj.transform;
	}
	
	void Awake () 
	{
		if( RootObjcet )
		{
			gameObject.transform.position = RootObjcet.transform.position;
			gameObject.transform.rotation = RootObjcet.transform.rotation;
			gameObject.transform.parent = RootObjcet.transform;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
