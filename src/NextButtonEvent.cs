/*
 * Forwards a click on this object to OnNextStep on itself or an ancestor, such as
 * UserGuideProcess.
 */
using UnityEngine;

public class NextButtonEvent : MonoBehaviour
{
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnNextButtonDown;
    }
	
	// Update is called once per frame
    void Update()
    {
    }
	
    void OnNextButtonDown(GameObject Button)
    {
        SendMessageUpwards("OnNextStep");
    }
}
