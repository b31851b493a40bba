using UnityEngine;


// UGUI控件范围的最基本的菜单对话类, 它的任务是处理基本的菜单控制
// 例如:提供触碰事件如何处理, 一般为GameObject的子对象, 内部方法均在子对象
// 中实现, GameObject的父类为UIPanel, 应该是要NGUI中的UIPanel在层次上来说应该在GameObject的
// 的父对象中, 否则会遇到问题, 在GameObject中尽量调整坐标值, 除非没有办法的情况下尽量不要有
// 多个UIPanel存在, 否则会导致资源瞬间变得愈加的界面零乱, 和不可预估的混乱因素, 引起视觉上
// 的不友好性. NGUI的坐标系统中(+x,+y, +z)和(-x, -y, -z)是完全对称的坐标系统, z坐标
// 已经向内为正与Unity3d的坐标系统z轴向内为正向没有什么区别, 但是x轴的区别很大, 因为NGUI 
// 没有360度的转轴
public class BaseMenu : MonoBehaviour {

    public bool m_bResetPosX = false; // 是否在显示时, 重置菜单的轴的x轴坐标值
    public float m_fResetX = 0; // 需要更改的轴的x轴坐标值

    protected string m_strClassName; // 类名称
	private bool m_bIsShow = false; // 是否显示菜单对象
    protected string m_strBasePath;  // 指定绝对路径
    protected bool m_bInitLanguageData = false;  // 初始化语言包
    protected bool m_bSendMessage = true;


    /// <summary>
    /// Runs OnInitLanguageUIData only on the first show; later shows reuse the labels already set.
    /// </summary>
    private void InitLanguageUIData()
    {
        if (!m_bInitLanguageData)
        {
            m_bInitLanguageData = true;
            OnInitLanguageUIData();
        }
    }

    // 这个方法被用于继续对字符串数据设置
    public virtual void OnInitLanguageUIData()
    {
        
    }

    // 显示对象 为true时stBShow, 子类必须重载这个函数
    public virtual void Show(bool bShow)
    {
        // The flag is set before activation, so IsShow already reports the new state while OnShow
        // runs.
        m_bIsShow = bShow;
        if (bShow)
        {
            NGUITools.SetActive(gameObject, bShow);

            if (m_bResetPosX)
            {
                // Only x is replaced; y and z keep their current world values.
                gameObject.transform.position = new Vector3(m_fResetX, gameObject.transform.position.y, gameObject.transform.position.z);
            }

            InitLanguageUIData();

            OnShow();
        } else {
            NGUITools.SetActive(gameObject, bShow);
        }
    }


    // 菜单为可显示状态的时候被调用, 每次在显示时会被调用
    protected virtual void OnShow()
    {
        if (m_bSendMessage)
        {
            // Calls ReceiveOnshow on every component of this object and its children on each show.
            gameObject.BroadcastMessage("ReceiveOnshow");
        }
    
    }

    public bool IsShow()
    {
        return m_bIsShow;
    }

    protected virtual void ReceiveOnshow()
    {
    
    }
}
