using UnityEngine;


// 子面板基础类, 所有的子面板都应该继承这个类, 避免耦合性过高导致
// 破环了游戏模块化的松耦合性, and have features about
// 游戏面板应该继承这个基础类
public class BaseSettingPanle : BaseMenu
{
    // Tables type, 为备注注释
    public enum TableType
    {
        Setting,
        Help,
        UseInfo,
    }

    private TableMananger m_tableManager;

    private TableType m_eType; // 设置类型


    void Awake()
    {
        // These paths are searched globally, so there must be exactly one SettingPanel in the
        // scene.
        GameObject clsOBJButton = GameObject.Find("SettingPanel/CloseButton");
        UIEventListener.Get(clsOBJButton).onClick = ButtonCloseSettingPanle;
        clsOBJButton = GameObject.Find("SettingPanel/Close_Dark_Button");
        UIEventListener.Get(clsOBJButton).onClick = ButtonCloseSettingPanle;

        m_tableManager = gameObject.GetComponentInChildren<TableMananger>();

        if (m_tableManager == null)
        {
            Debug.LogError("m_tableManager == null");
        }
    }

    // Use this for initialization
    void Start()
    {


    }


    // Update is called once per frame
    void Update()
    {

    }

    // 按下了面板的关闭按钮, 关闭面板, 保存本地存储文件, 准备保存所有的数据
    void ButtonCloseSettingPanle(GameObject button)
    {
        Show(false);
        // Settings are written to disk only when the panel is closed with one of these buttons.
        GlobalClass.GetSettingFile().WriteFile();
    }

    
    protected override void OnShow()
    {
        base.OnShow();

        m_tableManager.Show(true);
        // The tab index is the TableType value, so the tab order in TableMananger must match
        // Setting, Help, UseInfo.
        m_tableManager.ActiveChildTab((int)m_eType);
    }

     // 设置激活的面板索引
    public void SetActiveChildTable(TableType eType)
    {
        // Takes effect on the next Show; it does not switch the tab on a panel that is already
        // visible.
        m_eType = eType;
    }
}
