using UnityEngine;

public class SkipGuide :BaseMenu
{
	// Use this for initialization
	void Awake () {
        UIEventListener.Get(transform.FindChild("skipBtn").gameObject).onClick = this.Skip;
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Skip(GameObject Button)
    {
        Debug.Log("跳过引导！");
        // RequireReceiver makes Unity log an error if nothing on this object or its parents
        // handles OnFinishedGuide.
        SendMessageUpwards("OnFinishedGuide" , SendMessageOptions.RequireReceiver);
    }
}
