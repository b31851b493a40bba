/*
 * Draws a whole number as a row of digit sprites taken from this object's children. Each child is
 * placed by the last character of its name. SetScoreText shows a value at once. SetToScoreText
 * sets a target, and Update then calls UpdateAnimScore every frame to roll the shown value toward
 * that target. SetScore can also light an icon sprite after a positive value, or a zero or miss
 * sprite for values of zero or below, and in Center mode it shifts the object by digit count.
 * SetTimeScore fills the slots ones-first and can keep leading zeros. While m_bIsTemporary is
 * false, the object drifts along z and destroys itself half a second after Start.
 */
using UnityEngine;
public class UIScore : MonoBehaviour
{
    public string m_strScoreName;
    public string m_strScoreSPritName = "numbers_0";
    public int m_nMaxScoreCount;    //总共多少位
    public string m_strIconName = "Number_plus";    // 使用的Icon名字
    public bool m_bUseIcon;         // 是否使用Icon 
    public bool m_bAnimScore;       // 是否支持滚轴动画 

    // 数值对齐类型
    public enum ScoreAligningType
    {
        Left = 0,
        Center
    }
    public ScoreAligningType m_nScoreAligningType;  // 数值对齐类型
    /// <summary>
    /// Per-digit shift for Center mode. Awake multiplies it by the object's local x scale, so the
    /// inspector value is in unscaled units.
    /// </summary>
    public float m_fAligningStep;           // 对齐类型时使用 

    /// <summary>
    /// -1 means nothing has been shown yet. SetToScoreText treats any negative current value as
    /// uninitialized and jumps straight to the new number.
    /// </summary>
    int m_nCurScore = -1;       // 当前的数值
    int m_nTargetScore = -1;    // 目标数值
    Vector3 m_clsBasePos;       // 原始位置

    // 临时数值目前有生命周期
    bool m_bIsTemporary = true; // 是否是临时部署的Score
    string m_strMissName = "Number/Silver/miss";  // 使用的Icon名字
    /// <summary>
    /// Digit slots. The child whose name ends in digit n goes to slot m_nMaxScoreCount - n, so the
    /// child ending in 1 holds the leading digit.
    /// </summary>
    UISprite[] m_lstScoreSprite;
    float m_fMaxLifeTime = 0.5f;
    float m_fOldTime;
    public void SetTemporary(bool bTemporary)
    {
        m_bIsTemporary = bTemporary;
    }

    void Awake()
    {
        m_fAligningStep *= gameObject.transform.localScale.x;
        m_lstScoreSprite = new UISprite[m_nMaxScoreCount];
        Transform[] lstChild;
        lstChild = this.gameObject.GetComponentsInChildren<Transform>();
        int nIndex = 0;
     
        foreach (Transform it in lstChild)
        {
            // GetComponentsInChildren also returns this object's own transform, so it is skipped
            // here.
            if (it.name != this.gameObject.transform.name)
            {
                string strTemp = it.name;
                // Only the last character of the child name is kept. For example, "Num3" with
                // m_nMaxScoreCount 5 gives index 3, which fills slot 2.
                strTemp = strTemp.Remove(0, strTemp.Length-1);
                int.TryParse(strTemp, out nIndex);

                if (nIndex <= m_nMaxScoreCount)
                {
                    m_lstScoreSprite[m_nMaxScoreCount - nIndex] = it.GetComponent<UISprite>();
                }
            }

            // Records the starting local position that Center alignment offsets from on every
            // SetScore call.
            if (this.m_nScoreAligningType == ScoreAligningType.Center)
                this.m_clsBasePos = this.gameObject.transform.localPosition;
        }

    }

    // Use this for initialization
    void Start()
    {
        m_fOldTime = Time.time;
    }
    // 设置目标分数
    public void SetToScoreText(int nNumber)
    {
        if (m_nCurScore < 0)    // 未初始化，直接设置文言为当前数值
        {
            SetScoreText(nNumber);
        }
        else
        {
            // A lower target, or any target without the animation, is shown at once; only animated
            // increases roll upward step by step.
            if (nNumber < m_nCurScore || !m_bAnimScore)
            {
                SetScoreText(nNumber);
            }
            m_nTargetScore = nNumber;
            UpdateAnimScore();
        }
    }

    void UpdateAnimScore()
    {
        if (!m_bAnimScore) return;
        // The step is the largest power of ten up to 10000 that fits in the gap. For example,
        // going from 100 to 1350 gives steps of 1000, then 100, 100, then 10 five times. The value
        // arrives on the eighth frame. A negative gap leaves the step at 1.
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
        
        // When the gap reaches zero, nothing changes, which ends the roll.
        if (nDelta != 0)
        {
            if (nDelta > 0) m_nCurScore += nStep;
            else m_nCurScore -= nStep;

            SetScore(m_nCurScore);
        }
    }
    public void UseIcon(bool bUsed)
    {
        m_bUseIcon = bUsed;
    }
    // 设置数值文言
    public void SetScoreText(int nNumber)
    {
        // 初始化
        m_nCurScore = m_nTargetScore = nNumber;
        SetScore(nNumber);
    }

    void SetScore(int nNumber)
    {
        // 设置每位数的图片
        int nReminder = 0;      // 余数
        int nIndex = 0;         // 当前第几位
        int nNumberTemp = nNumber;       // 临时变量
        int nBase = 1;          // 1 10 100 1000
        int nCheck = nNumber;

        // A positive value with the icon on reserves the top slot for the icon by lowering the
        // slot count for this call. The else-if at the end restores it under the same condition.
        if (m_bUseIcon && nCheck > 0)
        {
            m_nMaxScoreCount--;
        }
        int nCount = 0;
        // Counts digits. nCount ends one above the digit count, and nBase ends at ten to the digit
        // count. For 305, nCount is 4 and nBase is 1000, then 100 after the division below.
        for (int i = 0; i <= m_nMaxScoreCount; ++i)
        {
            nCount++;
            if (nNumberTemp > 0)
            {
                nNumberTemp = nNumberTemp / 10;
                nBase *= 10;
            }
            else
			{
                break;
			}
		}

        nBase = nBase / 10;
        // Without the icon, nCount drops to the digit count. With the icon, the extra slot stands
        // for the icon.
        if (!m_bUseIcon) nCount--;
        if (m_nScoreAligningType == ScoreAligningType.Center)
        {
            // For 305 without the icon, nOffset is 2, so the object moves right by two steps from
            // its base position.
            int nOffset = nCount - 1;
            this.gameObject.transform.localPosition = new Vector3(this.m_clsBasePos.x + m_fAligningStep * (float)(nOffset), m_clsBasePos.y, m_clsBasePos.z);
        }
        // Writes the most significant digit into the highest slot and works downward, then hides
        // the unused lower slots. For 305 with 5 slots, slots 4, 3 and 2 show 3, 0, 5, and slots 1
        // and 0 are hidden.
        for (nIndex = 0; nIndex < m_nMaxScoreCount; nIndex++)
        {
            if (nBase > 0)
            {
                if (nBase >= 10)
                {
                    nReminder = nNumber / nBase;
                    nNumber = nNumber % nBase; 
                    nBase = nBase / 10;
                }
                else
                {
                    // With nBase below 10, only the ones digit is left, so the remaining number is
                    // the digit itself.
                    nReminder = nNumber;
                    nBase = 0;
                }
                m_lstScoreSprite[m_nMaxScoreCount - 1 - nIndex].enabled = true;
                m_lstScoreSprite[m_nMaxScoreCount - 1 - nIndex].spriteName = m_strScoreSPritName + nReminder;
                m_lstScoreSprite[m_nMaxScoreCount - 1 - nIndex].MakePixelPerfect();
            }
            else 
            {
                m_lstScoreSprite[m_nMaxScoreCount - 1 - nIndex].enabled = false;
            }
        }
        // Zero and negative values leave nBase at 0, so the loop hides every slot. The top slot is
        // then lit again to show 0 or the miss sprite.
        if (nCheck <= 0)
		{
            m_lstScoreSprite[m_nMaxScoreCount - 1].enabled = true;
            if (nCheck == 0)
			{
                m_lstScoreSprite[m_nMaxScoreCount - 1].spriteName = m_strScoreSPritName + 0;
			}
            else if (nCheck < 0)
            {
                m_lstScoreSprite[m_nMaxScoreCount - 1].spriteName = m_strMissName;
            }
            m_lstScoreSprite[m_nMaxScoreCount - 1].MakePixelPerfect();
		}
        else if (m_bUseIcon)
        {
            // The count is restored first, so the icon lands in the top slot above the digits,
            // which were shifted down one slot.
            m_nMaxScoreCount++;
            m_lstScoreSprite[m_nMaxScoreCount - 1].enabled = true;
            m_lstScoreSprite[m_nMaxScoreCount - 1].spriteName = m_strIconName;
        }

    }

    //设置限时积分时分秒的显示
    public void SetTimeScore(int nNumber, bool ShowZero)
    {
        int nReminder = 0;      // 余数
        int nIndex = 0;         // 当前第几位
        int nNumberTemp = nNumber;       // 临时变量
        int nBase = 1;          // 1 10 100 1000
        int nCheck = nNumber;
        int nCount = 0;
        
        // Only nCount, the number of digits, is used after this loop. nBase is reset just below.
        for (int i = 0; i < m_nMaxScoreCount; ++i)
        {
            if (nNumberTemp > 0)
            {
                nNumberTemp = nNumberTemp / 10;
                nBase *= 10;
                nCount++;
            }
            else
            {
                break;
            }
        }
       
        nBase = 10;
        // Fills slot 0 with the ones digit and moves upward, the opposite order to SetScore. For 7
        // with 2 slots, ShowZero gives "07"; without ShowZero, slot 1 is hidden. A value of 0
        // without ShowZero hides every slot.
        for (nIndex = 0; nIndex < m_nMaxScoreCount; nIndex++)
        {
            nReminder = nNumber % nBase;
            nNumber = nNumber / nBase; 
            if (nIndex < nCount || ShowZero)
            {
                m_lstScoreSprite[nIndex].enabled = true;
                m_lstScoreSprite[nIndex].spriteName = m_strScoreSPritName + nReminder;
                m_lstScoreSprite[nIndex].MakePixelPerfect();
            }
            else
            {
                m_lstScoreSprite[nIndex].enabled = false;
            }
        }
    }

    void Update()
    {
        if (!m_bIsTemporary)
        {

            // The lifetime is measured from the time recorded in Start.
            if (Time.time - m_fOldTime > m_fMaxLifeTime)
            {
                MonoBehaviour.Destroy(this.gameObject);
            }
            // Creeps the object along world z at 0.1 units per second until it is destroyed.
            this.gameObject.transform.position = new Vector3(gameObject.transform.position.x,
                                                            gameObject.transform.position.y,
                                                            gameObject.transform.position.z + Time.deltaTime * 0.1f);
        }
        UpdateAnimScore();
    }

    public void SetPositon(Vector3 colliderPosition)
    {
        this.transform.position = colliderPosition;
        // Translate works in the object's own space by default, so this steps 0.2 units back along
        // its own forward axis from the given point.
        this.transform.Translate(Vector3.forward * -0.2f);
    }

}
