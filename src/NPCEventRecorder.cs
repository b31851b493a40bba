/*
 * Saves and restores one NPC puppet through an NPCPuppetFactroy on the same object. DataToString
 * asks the factory for the current puppet, its remaining time and its type. It writes the time
 * followed by nine fields: type, name, tag, position x, y, z and Euler rotation x, y, z.
 * StringToData reads the time and, only when it is above zero, parses those nine fields into
 * m_tagPepputData and asks the factory to recreate the puppet. Pressing the 1 key saves through
 * WriteFile.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class NPCEventRecorder : BaseDataFile
{
    public struct ItemData
    {
        public int nType;
        public string strItemName;
        public string strTagName;
        public Vector3 vPos;
        public Vector3 vRot;
        public ItemData(int nItemType)
        {
            nType = nItemType;
            strItemName = string.Empty;
            strTagName = string.Empty;
            vPos = Vector3.zero;
            vRot = Vector3.zero;
        }
    }

    private NPCPuppetFactroy m_clsNPCPuppetFactroy;
    /// <summary>
    /// A value of zero or below means no puppet is active; Awake starts it at -1.
    /// </summary>
    private float m_fRemainingTime;
    private GameObject m_entPuppet;
    private ItemData m_tagPepputData;

    //===============================================================//


    //===============================================================//
    //===============================================================//
    void Awake()
    {
        Init("NPCEventData", true);
        m_fRemainingTime = -1f;
        // Starts with type 1, the same type that is written as a placeholder when no puppet is
        // active.
        m_tagPepputData = new ItemData(1);
    }
    void Start()
    {
        // The factory is fetched in Start, before ReadFile, because StringToData calls
        // CreatePuppet on it when it restores a puppet.
        m_clsNPCPuppetFactroy = gameObject.GetComponent<NPCPuppetFactroy>();
        ReadFile();
    }
    //===============================================================//
    protected override void InitData()
    {
        m_strDefualtFileName = "NPCEventData.txt";
        SETTING_DATA_MAX_VARIABLE = 0;
    }
    //===============================================================//
    protected override ArrayList ReadBinaryFile(string FileName)
    {
        return base.ReadBinaryFile(FileName);
    }
    //===============================================================//
    protected override ArrayList ReadFile(string Path, string name)
    {
        return base.ReadFile(Path, name);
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
        m_lstFileData.Clear();
        m_clsNPCPuppetFactroy.GetNPCData(out m_entPuppet, out m_fRemainingTime, out m_tagPepputData.nType);
        m_lstFileData.Add(m_fRemainingTime);
        // The record always has ten entries, so when no puppet is active, fixed placeholders fill
        // the nine fields. The reader skips them because the saved time is not above zero.
        if (m_fRemainingTime > 0f)
        {
            m_lstFileData.Add(m_tagPepputData.nType);
            m_lstFileData.Add(m_entPuppet.gameObject.name);
            m_lstFileData.Add(m_entPuppet.tag);
            m_lstFileData.Add(m_entPuppet.transform.position.x);
            m_lstFileData.Add(m_entPuppet.transform.position.y);
            m_lstFileData.Add(m_entPuppet.transform.position.z);
            m_lstFileData.Add(m_entPuppet.transform.rotation.eulerAngles.x);
            m_lstFileData.Add(m_entPuppet.transform.rotation.eulerAngles.y);
            m_lstFileData.Add(m_entPuppet.transform.rotation.eulerAngles.z);
        }
        else
        {
            m_lstFileData.Add(1);
            m_lstFileData.Add("name");
            m_lstFileData.Add("tag");
            m_lstFileData.Add(0);
            m_lstFileData.Add(0);
            m_lstFileData.Add(0);
            m_lstFileData.Add(0);
            m_lstFileData.Add(0);
            m_lstFileData.Add(0);
        }

        return true;
    }
    //===============================================================//
    protected override void StringToData()
    {
        if (m_lstFileData.Count > 0)
        {
            //Read
            m_fRemainingTime = float.Parse(m_lstFileData[0].ToString());
            int idex = 1;
            if (m_fRemainingTime > 0)
            {
                // Each field advances idex by one, so this order must match the order written in
                // DataToString.
                m_tagPepputData.nType = int.Parse(m_lstFileData[idex].ToString()); idex += 1;
                m_tagPepputData.strItemName = m_lstFileData[idex].ToString(); idex += 1;
                m_tagPepputData.strTagName = m_lstFileData[idex].ToString(); idex += 1;
                m_tagPepputData.vPos = Vector3.zero;
                m_tagPepputData.vPos.x = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                m_tagPepputData.vPos.y = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                m_tagPepputData.vPos.z = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                m_tagPepputData.vRot = Vector3.zero;
                m_tagPepputData.vRot.x = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                m_tagPepputData.vRot.y = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                m_tagPepputData.vRot.z = float.Parse(m_lstFileData[idex].ToString()); idex += 1;

                // The remaining time is truncated to an int for the factory, so 12.7 seconds
                // becomes 12.
                m_clsNPCPuppetFactroy.CreatePuppet(m_tagPepputData.nType, m_tagPepputData.vPos, m_tagPepputData.vRot, m_tagPepputData.strItemName, m_tagPepputData.strTagName, (int)m_fRemainingTime);
            }
        }
    }

    //===============================================================//
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            WriteFile();
        }
    }
}
