/*
 * A tutorial step that opens the present panel through GameUI whenever it is shown, and on
 * clicking its close child hides that panel and sends OnNextStep up the hierarchy to advance the
 * guide.
 */
using UnityEngine;

public class GiftGuide : BaseMenu 
{
    private GameUI gameUI;
    private BaseMenu m_PresentMenu;
    GameObject close;
	// Use this for initialization
	void Start () 
	{
	
	}

    void Awake()
    {
        gameUI = GameObject.Find("UI Root (2D)/UIRoot/UIPanel").GetComponent<GameUI>();
        m_PresentMenu = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/PresentPanel").GetComponent<BaseMenu>();
        UIEventListener.Get(transform.FindChild("close").gameObject).onClick = Close;
    }
	// Update is called once per frame
	void Update () 
	{
	
	}
    protected override void OnShow()
    {
        base.OnShow();
        // Runs after base.OnShow, so the present panel opens alongside this guide overlay.
        gameUI.ShowChildMenu(GameUI.PanleMenuType.Present, true);
    }
    private void Close(GameObject Button)
    {
        Debug.Log("点击了关闭");
        gameUI.ShowChildMenu(GameUI.PanleMenuType.Present, false);
        SendMessageUpwards("OnNextStep");
    }
}
