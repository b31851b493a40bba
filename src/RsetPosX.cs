using UnityEngine;

public class RsetPosX : MonoBehaviour {
	public bool m_bResetPosX = false;

	void Start ()
	{
		if (m_bResetPosX)
		{
			// Sets world x to 0 once, keeping y and z.
			gameObject.transform.position = new Vector3(0, gameObject.transform.position.y, gameObject.transform.position.z);
		}
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
