/*
 * Saves and restores the machine's state: the push machine's bonus level, the luck rounder's luck
 * time and the item controller's list of active coin effects. DataToString gathers these live
 * values into m_lstFileData as a flat list of integers. StringToData parses that list back into
 * the static g_HeadData and m_TxtCoinList. Restoring is deferred: StringToData only stores the
 * values and raises s_bExitScenceFile, and the first Update that sees the flag pushes them into
 * the three scene components once. Pressing the 1 key saves through WriteFile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MachineRecorder : BaseDataFile
{
    /// <summary>
    /// Values read from or written to the file; through the static g_HeadData, one copy is shared
    /// by every instance.
    /// </summary>
    public struct Head
    {
        public int BonusLevel;
        public int LuckTime;
        public int nMaxCoinEffectNum;
        public int nActiveItemNumber;
    }

    private int[] m_clsListMagiceEffect;
    private ItemEventControler m_clsItemEventControler;
    private PushMachine m_clsPushMachine;
    private LuckRounderMachine m_clsLuckRounderMachine;
    /// <summary>
    /// Effect types parsed from the file, kept until Update hands them to the item controller.
    /// </summary>
    private List<Coin.ItemType> m_TxtCoinList = new List<Coin.ItemType>();
    public static Head g_HeadData;
    /// <summary>
    /// Set once the loaded values have been applied, so Update applies them only once per instance.
    /// </summary>
    private bool m_bInit;

    //===============================================================//  

    //===============================================================//
    //===============================================================//
    private ArrayList m_lstItemData = new ArrayList();
    void Awake()
    {
        Init("GameMachine", true);
        // The three components are found by fixed scene paths before ReadFile runs, because the
        // loaded data is later applied to them.
        m_clsItemEventControler = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ItemEventControler").GetComponent <ItemEventControler>();
        m_clsPushMachine = GameObject.Find("CollisionModles/PushMachine").GetComponent<PushMachine>();
        m_clsLuckRounderMachine = GameObject.Find("ShowModles/AS_LuckRounderMatchine").GetComponent<LuckRounderMachine>();
        ReadFile();
    }
    //===============================================================//
    protected override void InitData()
    {
        m_strDefualtFileName = "GameMachine.txt";
        SETTING_DATA_MAX_VARIABLE = 0;
    }
    //===============================================================//
    protected override ArrayList ReadBinaryFile(string FileName)
    {
        return base.ReadBinaryFile(FileName);
    }
    //===============================================================//
    public override void WriteFile()
    {
        m_bIsReadEnd = true;
        base.WriteFile();

    }
    //===============================================================//
    protected override bool DataToString()
    {
        // Layout written: bonus level, luck time, effect count, active item number, then one type
        // value per effect. For example, level 3, luck 10, effects of types 2 and 5 and active
        // item 1 give 3, 10, 2, 1, 2, 5.
        g_HeadData.BonusLevel = m_clsPushMachine.GetPushLeve();
        g_HeadData.LuckTime = m_clsLuckRounderMachine.GetLuckTime();
        m_lstFileData.Clear();
        m_lstFileData.Add(g_HeadData.BonusLevel);
        m_lstFileData.Add(g_HeadData.LuckTime);
        //Coin
        List<Coin.ItemType> Coinlist = m_clsItemEventControler.GetItemEffect();
        m_lstFileData.Add(Coinlist.Count);
        m_lstFileData.Add(m_clsItemEventControler.GetCurActiveItemNumber());
        for (int i = 0; i < Coinlist.Count; i++)
        {
            m_lstFileData.Add((int)Coinlist[i]);
        }


        return true;
    }
    //===============================================================//
    protected override void StringToData()
    {
        if (m_lstFileData.Count > 0)
        {
            s_bExitScenceFile = true;
            //Read
            g_HeadData.BonusLevel = int.Parse(m_lstFileData[0].ToString());
            g_HeadData.LuckTime = int.Parse(m_lstFileData[1].ToString());
            g_HeadData.nMaxCoinEffectNum = int.Parse(m_lstFileData[2].ToString());
            g_HeadData.nActiveItemNumber = int.Parse(m_lstFileData[3].ToString());
            // Effect types start after the four header values, and the count at index 2 says how
            // many follow.
            int idex = 4;
            //Coin
            if (g_HeadData.nMaxCoinEffectNum > 0)
            {
                if (m_TxtCoinList.Count > 0) { m_TxtCoinList.Clear(); }
                for (int i = 0; i < g_HeadData.nMaxCoinEffectNum; i++)
                {
                    Coin.ItemType type = (Coin.ItemType)int.Parse(m_lstFileData[idex].ToString());
                    m_TxtCoinList.Add(type);
                    idex += 1;
                }
            }
        }
    }

    //===============================================================//
    void Update()
    {
        // s_bExitScenceFile is static, so once any file with data has been read it stays true for
        // later instances too.
        if (s_bExitScenceFile && !m_bInit)
        {
            m_clsPushMachine.Init(g_HeadData.BonusLevel);
            m_clsLuckRounderMachine.SetLuckTime(g_HeadData.LuckTime);

            for (int i = 0; i < m_TxtCoinList.Count; i++)
            {
                m_clsItemEventControler.AddItemEffect(m_TxtCoinList[i]);
                // The first effect is added and then also initialised with the saved active item
                // number.
                if (i == 0)
                {
                    m_clsItemEventControler.InitItemEffect(m_TxtCoinList[0], g_HeadData.nActiveItemNumber);
                }
                
            }
            m_bInit = true;
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {            
            WriteFile();
        }
    }



    //===============================================================//
    static bool s_bExitScenceFile = false;
}
