/*
 * Drives a help panel that pages through picture sets. Each tab has its own set: table1 has four
 * pictures, table2 has one and table3 has two. Tab clicks swap m_spriteName, rebuild the page-dot
 * backgrounds and show the first picture. Swipes on mobile, or the next and previous handlers,
 * cycle through the set with wraparound. Four dots and four dot backgrounds are shared by every
 * set. The used ones are centred by an offset of 4 divided by the set size, and a one-picture set
 * shows no dots at all.
 */
using UnityEngine;

public class UISpriteSkin : BaseMenu
{
    UISprite skin = null;
    enum Dir
    {
        Stop, Left, Right
    }
    string[] changjianwentiSpriteName = null;
    string[] daojuSpriteName = null;
    string[] guaiwuSpriteName = null;
    string[] m_spriteName = null;
    UISprite[] m_points = null;
    UISprite[] m_dianGrounds = null;
    int m_pointIndex;

    GameObject m_nextButtton = null;
    GameObject m_preButtton = null;
    bool isInitLgg = false;
    Dir m_touchDir;
    void Awake()
    {
        // Every Find below is relative to this panel path. A missing child makes the GetComponent
        // call that follows fail during Awake.
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/HelpPanel/";
        m_nextButtton = GameObject.Find(m_strBasePath + "nextBtn");
        m_preButtton = GameObject.Find(m_strBasePath + "preBtn");

        skin = GameObject.Find(m_strBasePath + "skin").GetComponent<UISprite>();
        m_points = new UISprite[4];
        m_dianGrounds = new UISprite[4];
        m_points[0] = GameObject.Find(m_strBasePath + "pointPanel/point1").GetComponent<UISprite>();
        m_points[1] = GameObject.Find(m_strBasePath + "pointPanel/point2").GetComponent<UISprite>();
        m_points[2] = GameObject.Find(m_strBasePath + "pointPanel/point3").GetComponent<UISprite>();
        m_points[3] = GameObject.Find(m_strBasePath + "pointPanel/point4").GetComponent<UISprite>();

        m_dianGrounds[0] = GameObject.Find(m_strBasePath + "backGround/dianGround1").GetComponent<UISprite>();
        m_dianGrounds[1] = GameObject.Find(m_strBasePath + "backGround/dianGround2").GetComponent<UISprite>();
        m_dianGrounds[2] = GameObject.Find(m_strBasePath + "backGround/dianGround3").GetComponent<UISprite>();
        m_dianGrounds[3] = GameObject.Find(m_strBasePath + "backGround/dianGround4").GetComponent<UISprite>();

        // Starts with only the first dot lit. showPoint later turns off whichever dot m_pointIndex
        // records before lighting a new one.
        for (int nIndex = 0; nIndex < m_points.Length; ++nIndex)
        {
            m_points[nIndex].enabled = false;
        }
        m_pointIndex = 0;
        m_points[m_pointIndex].enabled = true;
        //初始化
        m_spriteName = changjianwentiSpriteName;


    }

    /// <summary>
    /// Builds the sprite names from the language prefix in Lgg.ui_prefix. OnShow calls it before
    /// any set is put into m_spriteName.
    /// </summary>
    private void InitControl()
    {
		changjianwentiSpriteName = new string[4];
		changjianwentiSpriteName[0] = Lgg.ui_prefix+"UI_Shezhi_Changjianwenti_PIC_1";
		changjianwentiSpriteName[1] = Lgg.ui_prefix+"UI_Shezhi_Changjianwenti_PIC_2";
		changjianwentiSpriteName[2] = Lgg.ui_prefix+"UI_Shezhi_Changjianwenti_PIC_3";
		changjianwentiSpriteName[3] = Lgg.ui_prefix+"UI_Shezhi_Changjianwenti_PIC_4";

		daojuSpriteName = new string[2];
		daojuSpriteName[0] = Lgg.ui_prefix+"UI_Shezhi_Daoju_PIC_1";
		daojuSpriteName[1] = Lgg.ui_prefix+"UI_Shezhi_Daoju_PIC_2";

		guaiwuSpriteName = new string[1];
		guaiwuSpriteName[0] = Lgg.ui_prefix+"UI_Shezhi_Guaiwu_PIC_1";
    }

    // Use this for initialization
    public void Start()
    {
        SetEventListener();
    }

    // Update is called once per frame
    void Update()
    {
        TouchEvent();
    }

    void SetEventListener()
    {
        GameObject changjianwenti = GameObject.Find(m_strBasePath + "TableListPanel/table1");
        // The tab handlers are added with +=, while the close handler below replaces any handler
        // already on that button.
        UIEventListener.Get(changjianwenti).onClick += this.setChangjianwenti;
        GameObject daoju = GameObject.Find(m_strBasePath + "TableListPanel/table3");
        UIEventListener.Get(daoju).onClick += this.setDaoju;
        GameObject guaiwu = GameObject.Find(m_strBasePath + "TableListPanel/table2");
        UIEventListener.Get(guaiwu).onClick += this.setGuaiwu;

        GameObject closeButton = GameObject.Find(m_strBasePath + "CloseButton");
        UIEventListener.Get(closeButton).onClick = this.Close;
    }

    //触摸事件
    void TouchEvent()
    {
        #region Touch Control
        // Swipes are read only on iPhone and Android players. Other platforms page only through
        // the button handlers.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                // Only the latest sideways move counts; any nonzero leftward move is a left swipe,
                // any rightward one a right swipe.
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    if (Input.GetTouch(0).deltaPosition.x < -float.Epsilon)
                    {
                        m_touchDir = Dir.Left;
                    }
                    else if (Input.GetTouch(0).deltaPosition.x > float.Epsilon)
                    {
                        m_touchDir = Dir.Right;
                    }

                }
            }
            if (Input.touchCount > 0)
            {
                // When the finger lifts, a left swipe goes to the next picture and a right swipe
                // to the previous one. A tap with no sideways move leaves Stop and changes
                // nothing. The direction is cleared either way.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (m_touchDir == Dir.Left || m_touchDir == Dir.Right)
                    {
                        if (this.m_touchDir == Dir.Left)
                        {
                            nextSprite();
                        }
                        else
                        {
                            preSprite();
                        }
                    }
                    m_touchDir = Dir.Stop;
                }
            }
        }
        #endregion
    }

    protected override void OnShow()
    {
        base.OnShow();
        if (!isInitLgg)
        {
            InitControl();
            isInitLgg = false;
        }
        // Every showing resets to the first tab and its first picture, and hides the next and
        // previous buttons.
        GameObject.Find(m_strBasePath + "TableListPanel").GetComponent<TableMananger>().ActiveChildTab(0);
        m_spriteName = changjianwentiSpriteName;
        setSprite(0);
        NGUITools.SetActive(m_nextButtton, false);
        NGUITools.SetActive(m_preButtton, false);
    }

    void showPoint(int index)
    {
        // Integer division maps the set size to a dot offset. Four pictures give offset 1, so dots
        // 0 to 3 are used. Two pictures give offset 2, so dots 1 and 2 are used. One picture gives
        // offset 4, and the method returns without touching the dots.
        int offset = m_points.Length / m_spriteName.Length;
        if (offset == m_points.Length) return;
        m_points[m_pointIndex].enabled = false;

        m_points[(offset - 1) + index].enabled = true;
        m_pointIndex = (offset - 1) + index;
    }

    void setPointNum()
    {
        int offset = m_points.Length / m_spriteName.Length;
        // A one-picture set hides all dots and backgrounds.
        if (offset == m_points.Length)
        {
            for (int nIndex = 0; nIndex < m_points.Length; nIndex++)
            {
                m_dianGrounds[nIndex].enabled = false;
                m_points[nIndex].enabled = false;
            }
            Debug.Log("index0 == m_points.Length");
            return;
        }
        else
        {
            for (int i = 0; i < (offset - 1); i++)
            {
                m_dianGrounds[i].enabled = false;
            }
            // Lights the backgrounds from offset - 1 up to the set size plus offset - 2. For two
            // pictures that is backgrounds 1 and 2, with 0 and 3 hidden by the loops around this
            // one.
            for (int j = (offset - 1); j < (m_spriteName.Length + (offset - 1)); j++)
            {
                m_dianGrounds[j].enabled = true;
            }
            for (int k = m_spriteName.Length + (offset - 1); k < m_points.Length; k++)
            {
                m_dianGrounds[k].enabled = false;
            }
        }
    }

    void setSprite(int index)
    {
        // The picture is looked up by name in the skin's own atlas. nextSprite and preSprite later
        // find the current position by matching this sprite's name.
        skin.sprite = skin.atlas.GetSprite(m_spriteName[index]);
        skin.MakePixelPerfect();
        showPoint(index);
    }

    void nextSprite()
    {
        // Finds the current picture's position in the set and moves one forward, wrapping from the
        // last back to 0. If the shown sprite is not in the set, nothing happens.
        for (int nIndex = 0; nIndex < m_spriteName.Length; nIndex++)
        {
            if (skin.sprite.name == m_spriteName[nIndex])
            {
                nIndex++;
                if (nIndex > (m_spriteName.Length - 1))
                {
                    nIndex = 0;
                }
                setSprite(nIndex);
                return;
            }
        }
    }
    public void nextBtn(GameObject button)
    {
        nextSprite();
    }

    void preSprite()
    {
        // Moves one back from the matched position, wrapping from 0 to the last picture.
        for (int nIndex = 0; nIndex < m_spriteName.Length; nIndex++)
        {
            if (skin.sprite.name == m_spriteName[nIndex])
            {
                nIndex--;
                if (nIndex < 0)
                {
                    nIndex = m_spriteName.Length - 1;
                }
                setSprite(nIndex);
                return;
            }
        }
    }

    public void preBtn(GameObject button)
    {
        preSprite();
    }

    public void setChangjianwenti(GameObject button)
    {
        m_spriteName = changjianwentiSpriteName;
        setPointNum();
        setSprite(0);
    }

    public void setDaoju(GameObject button)
    {
        m_spriteName = daojuSpriteName;
        setPointNum();
        setSprite(0);
    }

    public void setGuaiwu(GameObject button)
    {
        m_spriteName = guaiwuSpriteName;
        setPointNum();
        setSprite(0);
    }

    public void Close(GameObject button)
    {
        Show(false);
    }
}
