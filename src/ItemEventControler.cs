/*
 * Queues activated coin item effects and runs them one at a time as a frame-driven state machine.
 * AddItemEffect appends to the queue. Update asks the event board to play the front item's
 * announcement, retrying once a second while refused, and then waits for OnBoardAnimIsEnd, which
 * starts the effect through SetItemEffect. Lightning, venom and fire effects count down once per
 * magic bullet fired, through OnMagiceBulletFire; death and double effects count down once per
 * second in Update. At zero the indicator hides, the front item is dropped and the next one
 * starts. InitItemEffect starts an effect directly with a given remaining count, skipping the
 * queue and the board.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemEventControler : BaseMenu
{
    /// <summary>
    /// States of the per-frame loop in Update. RequesBoard is entered only after an item is queued,
    /// so the queue's front exists there.
    /// </summary>
    public enum ItemPorcess
    {
        Idle,
        RequesBoard,
        SleepRequesBoard,
        WaitingBoardEnd,
        Timer_Process,
        Counter_Process,
        CloseEffect,
    }

    public UISprite m_uiLogo;
    public UILabel  m_uiNumber;
    public BaseMenu m_UIRoot;

    int                 m_nNumber;
    Coin.ItemType       m_eCurItemType;
    ItemEventControler.ItemPorcess m_eItemPorcess;
    /// <summary>
    /// Shared by the one-second retry wait and the one-second timer; SetItemEffect resets it when
    /// an effect starts.
    /// </summary>
    float m_fDeltatime;
    /// <summary>
    /// The front entry is the item being announced or running; it is removed only when that effect
    /// closes.
    /// </summary>
    List<Coin.ItemType> m_lstItemQueue = new List<Coin.ItemType>();
    GameEventBoard    m_clsGameEventBoard;
    DeathPower        m_clsDeathPower;
    OpenFire          m_clsOpenFire;
    /// <summary>
    /// Left, centre and right pockets, switched together by EnableDoublePocket.
    /// </summary>
    PocketEvent[] m_lstPocketEvent = new PocketEvent[3];

    public int GetCurActiveItemNumber()
    {
        // Remaining count: bullets for counter effects, seconds for timer effects.
        return this.m_nNumber;
    }
   
	void Awake () 
    {
	    
	}

	void Start () 
    {
        m_UIRoot.Show(false);
        m_clsGameEventBoard = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/EventBoard").GetComponent<GameEventBoard>();
        m_clsDeathPower     = GameObject.Find("CollisionModles/DeathPower").GetComponent<DeathPower>();
        m_clsOpenFire       = GameObject.Find("CollisionModles/AIPitchingMachineRoot/AIPitchingMachine/FirePoint").GetComponent<OpenFire>(); 
        m_lstPocketEvent[0] = GameObject.Find("AILeftPocke").GetComponent<PocketEvent>();
        m_lstPocketEvent[1] = GameObject.Find("AICenterPocket").GetComponent<PocketEvent>();
        m_lstPocketEvent[2] = GameObject.Find("AIRightPocke").GetComponent<PocketEvent>();
	}
	
	void Update () 
    {
        switch (m_eItemPorcess)
        {
            case ItemPorcess.Idle:
                break;
            case ItemPorcess.RequesBoard:
                if(m_lstItemQueue[0] == Coin.ItemType.Death_Coin)
                {

                }
                // If the board refuses, the loop goes to SleepRequesBoard, which retries after
                // more than one second.
                if (m_clsGameEventBoard.EnableItemtEffect(m_lstItemQueue[0]))
                {
                   m_eItemPorcess = ItemPorcess.WaitingBoardEnd;
                }
                else
                {
                    m_eItemPorcess = ItemPorcess.SleepRequesBoard;
                    m_fDeltatime = 0f;
                }
                break;
            case ItemPorcess.SleepRequesBoard:
                m_fDeltatime += Time.deltaTime;
                if(m_fDeltatime > 1f)
                {
                    m_eItemPorcess = ItemPorcess.RequesBoard;
                }
                break;
            // Stays here until OnBoardAnimIsEnd starts the effect.
            case ItemPorcess.WaitingBoardEnd:
                break;
            case ItemPorcess.Timer_Process:
                m_fDeltatime += Time.deltaTime;
                if(m_fDeltatime > 1f)
                {
                    // Subtracting 1 keeps the surplus (for example, 1.02 becomes 0.02), so frame
                    // overshoot does not stretch later ticks; a count of 10 lasts about ten
                    // seconds.
                    m_fDeltatime -= 1f;
                    UpdateNumberData(m_eCurItemType);
                }
                break;
            case ItemPorcess.Counter_Process:
                // Counter effects are decremented by OnMagiceBulletFire, not by time.
                break;
            case ItemPorcess.CloseEffect:
                m_UIRoot.Show(false);
                // The guard matters when the effect was started by InitItemEffect with an empty
                // queue: in that case nothing is removed.
                if(this.m_lstItemQueue.Count > 0)
                {
                    m_lstItemQueue.RemoveAt(0);
                }

                if(m_lstItemQueue.Count > 0)
                {
                    m_eItemPorcess = ItemPorcess.RequesBoard;
                }
                else
                {
                    m_eItemPorcess = ItemPorcess.Idle;
                }
                break;
        }
	}
    private void UpdateNumberData(Coin.ItemType eType)
    {
        // Reaching zero or less ends the effect. Only the double-coin effect needs explicit
        // teardown here, which restores the pockets to normal.
        m_nNumber--;
        m_uiNumber.text = this.m_nNumber.ToString();
        if (this.m_nNumber <= 0)
        {
            m_eItemPorcess = ItemPorcess.CloseEffect;
            switch(eType)
            {
                case Coin.ItemType.Double_Coin:
                    EnableDoublePocket(false);
                    break;
            }
        }
        else
        {
            
        }
    }
    /// <summary>
    /// Only an idle loop is moved into RequesBoard; while another effect is queued or running, the
    /// new item waits its turn.
    /// </summary>
    public void AddItemEffect(Coin.ItemType eType)
    {
        m_lstItemQueue.Add(eType);
        if (m_eItemPorcess == ItemPorcess.Idle)
        {
            m_eItemPorcess = ItemPorcess.RequesBoard;
        }
    }
    /// <summary>
    /// Returns the live queue, not a copy, so changes made by the caller affect what runs next.
    /// </summary>
    public List<Coin.ItemType> GetItemEffect()
    {
        return this.m_lstItemQueue;
    }
    void SetItemEffect(Coin.ItemType eType, int nSurplusNumber)
    {
        m_UIRoot.Show(true);

        this.m_eCurItemType = eType;
        switch (this.m_eCurItemType)
        {
            case Coin.ItemType.Lightning_Coin:
                this.m_uiLogo.spriteName = "UI_Tishi_Shandian";
                this.m_eItemPorcess = ItemPorcess.Counter_Process;
                Coin.MagicEffect eMagicType = Coin.MagicEffect.Lightning;
                int nMagicLevel = GlobalStatistics.m_tagIntensifyItemData.nLightning_Coin_Lv - 1;
                // A positive nSurplusNumber resumes a partly used effect. Otherwise the count
                // comes from the effect table at the item's upgrade level minus one; for example,
                // lightning level 3 reads column 2.
                if(nSurplusNumber > 0)
                {
                    m_nNumber = nSurplusNumber;
                }
                else
                {
                    m_nNumber = GlobalStatistics.MagicCoinLeveEffectData[(int)eMagicType,nMagicLevel];
                }
                m_clsOpenFire.EnableMagicBullet(eMagicType, m_nNumber);                
                break;
            case Coin.ItemType.Venom_Coin:
                this.m_uiLogo.spriteName = "UI_Tishi_Duye";
                this.m_eItemPorcess = ItemPorcess.Counter_Process;
                eMagicType = Coin.MagicEffect.Venom;
                nMagicLevel = GlobalStatistics.m_tagIntensifyItemData.nVenom_Coin_Lv - 1;
                if (nSurplusNumber > 0)
                {
                    m_nNumber = nSurplusNumber;
                }
                else
                {
                    m_nNumber = GlobalStatistics.MagicCoinLeveEffectData[(int)eMagicType, nMagicLevel];
                }
                m_clsOpenFire.EnableMagicBullet(eMagicType, m_nNumber);                
                break;
            case Coin.ItemType.Fire_Coin:
                this.m_uiLogo.spriteName = "UI_Tishi_Huoyan";
                this.m_eItemPorcess = ItemPorcess.Counter_Process;
                eMagicType = Coin.MagicEffect.Fire;
                nMagicLevel = GlobalStatistics.m_tagIntensifyItemData.nFire_Coin_Lv - 1;
                if (nSurplusNumber > 0)
                {
                    m_nNumber = nSurplusNumber;
                }
                else
                {
                    m_nNumber = GlobalStatistics.MagicCoinLeveEffectData[(int)eMagicType, nMagicLevel];
                }
                m_clsOpenFire.EnableMagicBullet(eMagicType, m_nNumber);                
                break;
            case Coin.ItemType.Death_Coin:
                this.m_uiLogo.spriteName = "UI_Tishi_Siwangzhili";
                this.m_eItemPorcess = ItemPorcess.Timer_Process;
                eMagicType = Coin.MagicEffect.DeathPower;
                nMagicLevel = GlobalStatistics.m_tagIntensifyItemData.nDeath_Coin_Lv - 1;
                if (nSurplusNumber > 0)
                {
                    m_nNumber = nSurplusNumber;
                }
                else
                {
                    m_nNumber = GlobalStatistics.MagicCoinLeveEffectData[(int)eMagicType, nMagicLevel];
                }
                // The death effect's count is handed to DeathPower instead of the fire point.
                m_clsDeathPower.MoveUp(true, this.m_nNumber);
                break;
            case Coin.ItemType.Double_Coin:
                this.m_uiLogo.spriteName = "UI_Tishi_Shuangbei";
                this.m_eItemPorcess = ItemPorcess.Timer_Process;
                eMagicType = Coin.MagicEffect.DoubleCoin;
                nMagicLevel = GlobalStatistics.m_tagIntensifyItemData.nDouble_Coin_Lv - 1;
                if (nSurplusNumber > 0)
                {
                    m_nNumber = nSurplusNumber;
                }
                else
                {
                    m_nNumber = GlobalStatistics.MagicCoinLeveEffectData[(int)eMagicType, nMagicLevel];
                }
                // Doubling is switched on for all three pockets and switched off in
                // UpdateNumberData when the timer runs out.
                EnableDoublePocket(true);
                break;
        }

        this.m_uiNumber.text = this.m_nNumber.ToString();

        m_fDeltatime = 0f;
        m_uiLogo.MakePixelPerfect();
    }
    public void InitItemEffect(Coin.ItemType eType, int nSurplusNumber)
    {
        SetItemEffect(eType, nSurplusNumber);
    }
    public void OnBoardAnimIsEnd()
    {
        // Called when the board's announcement finishes; the -1 makes SetItemEffect take the
        // level-based count.
        SetItemEffect(m_lstItemQueue[0], -1);
    }
    public void OnMagiceBulletFire()
    {
        UpdateNumberData(m_eCurItemType);
    }
    void EnableDoublePocket(bool bEnable)
    {
        for(int i = 0; i < m_lstPocketEvent.Length; ++i)
        {
            if(bEnable)
            {
               m_lstPocketEvent[i].SetPocketState(PocketEvent.PocketModle.DoubleCoin);
            }
            else
            {
                m_lstPocketEvent[i].SetPocketState(PocketEvent.PocketModle.None);
            }
        }
    }
}
