using UnityEngine;

public class IntensifygClick : BaseMenu
{

	// Use this for initialization
	void Start () 
    {
        // A child named "intensifygClick" must exist when Start runs.
        UIEventListener.Get(transform.FindChild("intensifygClick").gameObject).onClick = intensifygClick;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void intensifygClick(GameObject Button) 
    {
        // This advances a parent step sequence that listens for OnNextStep.
        SendMessageUpwards("OnNextStep");
    }
}
