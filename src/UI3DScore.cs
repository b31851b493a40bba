/*
 * Shows an integer with one sprite per digit slot. Awake collects the slots, SetScoreText draws a
 * value at once, and SetToScoreText may instead set a target that Update approaches step by step.
 * SetScore lays digits out from the top slot down, can put a sign icon in the top slot, shows a
 * zero or a miss sprite for 0 and negative values, and under centre alignment shifts the object by
 * the digit count. SetTimeScore fills slots from the bottom up. Objects marked non-temporary
 * remove themselves after half a second.
 */
using UnityEngine;
using System.Collections.Generic;
public class UI3DScore : MonoBehaviour
{
    //对齐方式
    public enum ScoreAligningType
    {
        Left,   //左对齐
        Center,  //中心对齐
    };



    public string m_strScoreName;
    public string m_strScoreSPritName = "numbers_0";
    public string m_strIconName = "Number_plus";


    /// <summary>
    /// Number of digit slots; SetScore lowers it by one while drawing with an icon and restores it
    /// before returning.
    /// </summary>
    public int m_nMaxScoreCount;

    public bool m_bUseIcon;  //是否需要使用改变符号

    public bool m_bAnimScore; //分数是否带动画效果

    public ScoreAligningType m_nScoreAligningType;
    public float m_fAligningStep; //对齐方式

    

    /// <summary>
    /// Below zero means nothing has been drawn yet, so SetToScoreText draws the first value without
    /// animating.
    /// </summary>
    private int m_nCurScore = -1; //动画时显示的当前分数
    private int m_nTargetScore = -1; //动画时最后显示的分数


    private Vector3 m_clsBasePos; //左对齐时标准坐标


    //是否是创建用
    private bool m_bIsTemporary = true;

    //临时调用
    public void SetTemporary(bool bTemporary)
    {
        m_bIsTemporary = bTemporary;
    }

    private string m_strMissName = "Number/Silver/miss";

    private UISprite[] m_lstScoreSprite;



    // Use this for initialization
    void Awake()
    {
        m_lstScoreSprite = new UISprite[m_nMaxScoreCount];
        Transform[] childs = gameObject.GetComponentsInChildren<Transform>();


        int i = 0;
        foreach (Transform child in childs)
        {
            if (child.name != transform.name)
            {
                string strName = child.name;
                //提取数字
                strName = strName.Remove(0, strName.Length - 1);
                int.TryParse(strName, out i);
        
                if (i <= m_nMaxScoreCount)
                {
                    m_lstScoreSprite[m_nMaxScoreCount - i] = child.GetComponent<UISprite>();
                    Debug.Log("m_lstScoreSprite[m_nMaxScoreCount - i]:" + i + " name:" + child.name + " spriteName: " + m_lstScoreSprite[m_nMaxScoreCount - i].spriteName);
                    //从右边依次设置
                    m_lstScoreSprite[m_nMaxScoreCount - i].spriteName = "1";
                    Debug.Log("m_lstScoreSprite[m_nMaxScoreCount - i]:" + i + " name:" + child.name + " spriteName: " + m_lstScoreSprite[m_nMaxScoreCount - i].spriteName);
                }
            }
            
	//对齐方式
	if ( m_nScoreAligningType == ScoreAligningType.Center )
	{
            m_clsBasePos = transform.localPosition;
	}
        }



        // Draws a sample value at wake; this also sets m_nCurScore and m_nTargetScore to 1234,
        // which is where later animated calls start from.
        SetScoreText(1234);
    }

    // Use this for initialization
    void Start()
    {
		m_fOldTime = Time.time;
    }

  
    //动画数字控制
    public void SetToScoreText(int nNumber)
    {
      

        if (m_nCurScore < 0)
        {
            SetScoreText(nNumber);
        }
        else
        {
          
            // Decreases, and any change without the animation, jump straight to the new value;
            // only animated increases are stepped.
            if (nNumber < m_nCurScore || !m_bAnimScore)
            {
                SetScoreText(nNumber);
            }

            // In the jump cases the target equals the value just drawn, so the next step does
            // nothing; for an animated increase the first step is taken at once.
            m_nTargetScore = nNumber;
            UpdateAnimScore();

        }
    }

    //更新数字跳动的效果
    void UpdateAnimScore()
    {
        if (!m_bAnimScore)
        {
            return;
        }

        // The step is the largest power of ten at or below the gap, capped at 10000, so it never
        // overshoots: a gap of 2500 takes two steps of 1000, then five of 100.
        int nDelta = m_nTargetScore - m_nCurScore;
        int nStep = 1;
        if (nDelta / 10000 > 0)
        {
            nStep = 10000;
        }
        else if (nDelta / 1000 > 0)
        {
            nStep = 1000;
        }
        else if (nDelta / 100 > 0)
        {
            nStep = 100;
        }
        else if (nDelta / 10 > 0)
        {
            nStep = 10;
        }

        // Update calls this every frame, so the displayed value moves one step per frame until it
        // equals the target.
        if (nDelta != 0)
        {
            if (nDelta > 0)
            {
                m_nCurScore += nStep;
            }
            else
            {
                m_nCurScore -= nStep;
            }
           
            SetScore(m_nCurScore);
        }
    }

    //使用图标
    public void UseIcon(bool bUsed)
    {
        m_bUseIcon = bUsed;
    }


    //设置分数
    public void SetScoreText(int nNumber)
    {
        m_nCurScore = m_nTargetScore = nNumber;
        SetScore(nNumber);
    }
   
    //设置分数
    void SetScore(int nNumber)
    {
        int t = 0, i = 0;

        int Number = nNumber, nNumberTemp = nNumber; 
        int nBase = 1;

        // nCheck keeps the original value. With an icon and a positive number, the next step lays
        // digits out in one slot fewer, which leaves the top slot for the icon.
        int nCheck =nNumber ; 

        //需要显示的数字总数
        if (m_bUseIcon && nCheck>0)
            m_nMaxScoreCount  = m_nMaxScoreCount -1;
  
        //需要显示的数字总数
        int nMaxCount = 0;
        // The loop runs once past the last digit and nBase ends as 10^digits. For 345:
        // nMaxCount 4, nBase 1000, then 100 after the division.
        for (int i2 = 0; i2 <=m_nMaxScoreCount; i2++)
        {
            nMaxCount = nMaxCount + 1;
            if(Number>0)
            {
                Number = Number/10;
                nBase = nBase*10;
            }
            else
            {
              break; 
            }
        }  

        nBase = nBase/10; 
     
                
        // Without an icon the extra loop pass is dropped, so nMaxCount is the digit count: 3 for
        // 345, which centre alignment turns into a shift of 2 steps.
        if (m_bUseIcon == false)
        {
            nMaxCount = nMaxCount - 1;
        }

        if ( m_nScoreAligningType == ScoreAligningType.Center )
        {
            int nOffsetX = nMaxCount - 1;
            transform.localPosition = new Vector3(m_clsBasePos.x + m_fAligningStep * nOffsetX, m_clsBasePos.y, m_clsBasePos.z);
        }                                                                                                                                      

        // Digits fill slots from m_nMaxScoreCount - 1 downward, most significant first, and slots
        // past the last digit are hidden. For 345 in five slots, slots 4, 3 and 2 show 3, 4 and 5,
        // and slots 1 and 0 are hidden.
        for (; t < m_nMaxScoreCount;t++)
        {
            if (nBase > 0)
            {
                if (nBase >= 10)
                {
                    i = nNumberTemp / nBase;
                    nNumberTemp %= nBase;
                    nBase = nBase / 10;
                }
                else
                {
                    i = nNumberTemp;
                    nBase = 0;
                }

                m_lstScoreSprite[m_nMaxScoreCount-1-t].enabled = true;
                m_lstScoreSprite[m_nMaxScoreCount - 1 - t].spriteName = m_strScoreSPritName + i;           
                m_lstScoreSprite[m_nMaxScoreCount - 1 - t].MakePixelPerfect();
            } 
            else
            {
                m_lstScoreSprite[m_nMaxScoreCount - 1 - t].enabled = false;
            }       
        }

        ////如果没有显示图标，而当前要显示的图标
        if (nCheck <= 0)
        {
            //强制显示									
            m_lstScoreSprite[m_nMaxScoreCount-1].enabled = true;
            // For 0 and negative values nBase is 0 after the count, so the loop hid every slot and
            // only the top slot is shown: the zero digit for 0, or the miss sprite below 0.
            if (nCheck == 0)
            {             
                m_lstScoreSprite[m_nMaxScoreCount-1].spriteName = m_strScoreSPritName+0;
            }
            else if (nCheck<0)
            {
                m_lstScoreSprite[m_nMaxScoreCount-1].spriteName = m_strMissName;
            }
             m_lstScoreSprite[m_nMaxScoreCount-1].MakePixelPerfect();
       
        }
        //如果有图标，并且没显示
        else if (m_bUseIcon)
        {
            // Restores the slot count lowered at the start; the top slot then shows the icon
            // beside the leading digit.
            m_nMaxScoreCount = m_nMaxScoreCount + 1;
         
            //强制显示	
            m_lstScoreSprite[m_nMaxScoreCount - 1].enabled = true;
            m_lstScoreSprite[m_nMaxScoreCount - 1].spriteName = m_strIconName;//设置图标
        }


    
    }

    //设置时间显示用
    public void SetTimeScore(int nNumber, bool ShowZero)
    {
        int t = 0, i = 0;

        int Number = nNumber;

        int nNumberTemp = nNumber;
        int nBase = 1;
 
        //需要显示的数字总数
        int nMaxCount = 0;
        //计算需要显示的数字的长度
        for (int i2 = 0; i2 < m_nMaxScoreCount; i2++)
        {
            if (Number > 0)
            {
                Number = Number / 10;
                nBase = nBase * 10;
                nMaxCount = nMaxCount + 1;
            }
            else
            {
                break;
            }
        }
 
        // Digits are taken from the lowest one up into slots 0, 1, 2 and so on. A slot is shown
        // while t is at most the digit count, so 75 in four slots shows 5, 7, 0 and hides slot 3;
        // with ShowZero set, every slot is shown.
        nBase = 10; 

        //需要显示的数字的长度
        for (; t < m_nMaxScoreCount; t++)
        {
            i = nNumberTemp % nBase;
            nNumberTemp /= nBase;
            if (t <= nMaxCount || ShowZero == true)
            {
                m_lstScoreSprite[t].enabled = true;
                m_lstScoreSprite[t].spriteName = m_strScoreSPritName + i;
                m_lstScoreSprite[t].MakePixelPerfect();
            }
            else
            {
                m_lstScoreSprite[t].enabled = false;
            }
        }
    }

	private float m_fOldTime;
	private float m_fMaxLifeTime = 0.5f;
    // Update is called once per frame
    void Update()
    {
		
		// Only objects set non-temporary through SetTemporary expire: they are destroyed half a
		// second after Start and drift along z by 0.1 per second until then.
		if(m_bIsTemporary == false)
		{
			if(Time.time - m_fOldTime > m_fMaxLifeTime)
			{
				GameObject.Destroy(gameObject);
			}
        
            //位置微调
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + Time.deltaTime * 0.1f);
		}


        UpdateAnimScore();
    }

    public void SetPositon(Vector3 colliderPosition)
    {

        transform.position = colliderPosition;

        // Translate works in local space, so the score is pulled 0.2 units back along its own
        // forward axis from the hit point.
        transform.Translate(Vector3.forward * -0.2f);
    }

}
