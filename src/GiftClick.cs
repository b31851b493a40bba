using UnityEngine;

/// <summary>
/// Tutorial step that moves the guide on when the gift button is tapped.
/// </summary>
public class GiftClick : BaseMenu 
{

	// Use this for initialization
	void Start () 
	{
	
	}

    void Awake()
    {
        UIEventListener.Get(transform.FindChild("giftBtn").gameObject).onClick = giftClick;
    }
	// Update is called once per frame
	void Update () 
	{
	
	}

    private void giftClick(GameObject Button)
    {
        Debug.Log("点击了礼物！");
        // The guide's OnNextStep handler is looked up on this object and its parents.
        SendMessageUpwards("OnNextStep");
    }
}
