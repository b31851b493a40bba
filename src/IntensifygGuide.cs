/*
 * Tutorial step that opens the intensify menu whenever it is shown. Its close button hides that
 * menu again and sends OnNextStep up through this object and its parents.
 */
using UnityEngine;

public class IntensifygGuide : BaseMenu
{
    GameUI gameUI;

    private void Awake()
    {
        gameUI = GameObject.Find("UI Root (2D)/UIRoot/UIPanel").GetComponent<GameUI>();
        UIEventListener.Get(transform.FindChild("close").gameObject).onClick = Close;
    }
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    protected override void OnShow()
    {
        base.OnShow();
        gameUI.ShowChildMenu(GameUI.PanleMenuType.Intersify, true);
    }

    void Close(GameObject Button) 
    {
        Debug.Log("点击了关闭");
        gameUI.ShowChildMenu(GameUI.PanleMenuType.Intersify, false);
        SendMessageUpwards("OnNextStep");
    }
}
