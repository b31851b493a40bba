using UnityEngine;

public class NPCStandPosEvent : MonoBehaviour {

	/// <summary>
	/// BoxID is not read in this class.
	/// </summary>
	public int BoxID;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter( Collision collision )
	{
		Debug.Log("NPCStandPosEvent:" + collision.gameObject.name );
	}
}
