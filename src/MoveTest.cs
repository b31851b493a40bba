/*
 * Moves the object along its local axes for testing: A and D on x, W and S on z, at m_fMoveSpeed
 * units per second. The else-if chain applies only one key per frame, checked in the order A, D,
 * W, S.
 */
using UnityEngine;

public class MoveTest : MonoBehaviour {
    float m_fMoveSpeed = 0.8f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKey(KeyCode.A))
        {
            transform.Translate(-1 * m_fMoveSpeed * Time.deltaTime, 0.0f, 0.0f   );            
        }
        else if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(1 * m_fMoveSpeed * Time.deltaTime, 0.0f, 0.0f);
        }
        else if (Input.GetKey(KeyCode.W))
        {
            transform.Translate( 0.0f, 0.0f,  1 * m_fMoveSpeed * Time.deltaTime);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            transform.Translate( 0.0f, 0.0f, -1 * m_fMoveSpeed * Time.deltaTime);
        }
	}
}
