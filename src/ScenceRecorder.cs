/*
 * Saves and restores every Coin under this object, with its type, name, tag, position and
 * rotation. DataToString collects the Coin components from the children and writes their count
 * followed by nine fields per coin. StringToData walks the same layout and recreates each coin
 * from m_lstCoinItemTemplate through CreateItemWithType. It then restores the coin's type, tag and
 * name and parents it back under this object. Reading a file with data sets the static flag that
 * IsExitScenceFile reports. Pressing the 1 key saves through WriteFile.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class ScenceRecorder : BaseDataFile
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
    private struct Head
    {
        public int nAllItemCount;
    }

    /// <summary>
    /// Indexed by coin type value, like m_lstCoinItemTemplate, so it must reach every award type
    /// that can appear in the file.
    /// </summary>
    public Texture[] m_AwardTexture;
    /// <summary>
    /// One prefab per coin type; the type value read from the file is used directly as the index.
    /// </summary>
    public Coin[] m_lstCoinItemTemplate;   

    private Head m_clsHead;
    private Coin[] m_clsListCoinItem;

    //===============================================================//  

    //===============================================================//
    //===============================================================//
    private ArrayList m_lstItemData = new ArrayList();
    void Awake()
    {
        Init("Game1",true);
        ReadFile();
    }
    //===============================================================//
    protected override void InitData()
    {
        m_strDefualtFileName = "Game1.txt";
        SETTING_DATA_MAX_VARIABLE = 0;
        m_clsHead.nAllItemCount = SETTING_DATA_MAX_VARIABLE;
        ItemData tagItemData = new ItemData(1);
        for (int i = 0; i < SETTING_DATA_MAX_VARIABLE; i++)
        {
            tagItemData.strItemName = "AICoin" + i;
            m_lstItemData.Add(tagItemData);
        }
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
        // Collected fresh on each save, so coins added or removed since the last save are
        // reflected.
        m_clsListCoinItem = gameObject.GetComponentsInChildren<Coin>();
        m_lstFileData.Clear();
        // Layout: count, then for each coin its type, name, tag, position x, y, z and Euler angles
        // x, y, z. Two coins give 1 + 2 × 9 = 19 entries.
        m_lstFileData.Add(m_clsListCoinItem.Length);
        for (int i = 0; i < m_clsListCoinItem.Length; i++)
        {
            m_lstFileData.Add((int)m_clsListCoinItem[i].GetType());
            m_lstFileData.Add(m_clsListCoinItem[i].gameObject.name);
            m_lstFileData.Add(m_clsListCoinItem[i].tag);
            m_lstFileData.Add(m_clsListCoinItem[i].transform.position.x);
            m_lstFileData.Add(m_clsListCoinItem[i].transform.position.y);
            m_lstFileData.Add(m_clsListCoinItem[i].transform.position.z);
            m_lstFileData.Add(m_clsListCoinItem[i].transform.rotation.eulerAngles.x);
            m_lstFileData.Add(m_clsListCoinItem[i].transform.rotation.eulerAngles.y);
            m_lstFileData.Add(m_clsListCoinItem[i].transform.rotation.eulerAngles.z);
        }

        return true;
    }
    //===============================================================//
    protected override void StringToData()
    {
        if (m_lstFileData.Count > 0)
        {
            s_bExitScenceFile = true;
            //Count
            int CoinCount = int.Parse(m_lstFileData[0].ToString());

            //Read
            int idex = 1;
            // idex advances one entry per field, so the read order must match the write order in
            // DataToString exactly.
            for (int i = 0; i < CoinCount; i++)
            {
                Coin.ItemType type = (Coin.ItemType)int.Parse(m_lstFileData[idex].ToString()); idex += 1;
                string name = m_lstFileData[idex].ToString(); idex += 1;
                string TagName = m_lstFileData[idex].ToString(); idex += 1;
                Vector3 pos = Vector3.zero;
                pos.x = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                pos.y = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                pos.z = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                Vector3 rotation = Vector3.zero;
                rotation.x = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                rotation.y = float.Parse(m_lstFileData[idex].ToString()); idex += 1;
                rotation.z = float.Parse(m_lstFileData[idex].ToString()); idex += 1;

                //Create
                Coin clsCoin = CreateItemWithType((int)type, pos, rotation);
                // The type is set again after creation, and the saved tag and name replace the
                // prefab's own.
                clsCoin.SetType( type);
                clsCoin.tag = TagName;
                clsCoin.gameObject.name = name;
                // Parenting under this object lets the next DataToString find the restored coin
                // among its children.
                clsCoin.transform.parent = gameObject.transform;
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


    Coin CreateItemWithType(int nItemType, Vector3 pos, Vector3 rotation)
    {
        // The prefab is placed at the saved position, and the saved Euler angles are turned back
        // into a rotation by Quaternion.Euler.
        Coin clsCoin = (Coin)Instantiate(m_lstCoinItemTemplate[nItemType], pos, Quaternion.Euler(rotation));        
        // Only the award items, Jewel_Green to Cactus_Red, get an award texture, read from
        // m_AwardTexture at the same index.
        if (nItemType >= (int)Coin.ItemType.Jewel_Green && nItemType <= (int)Coin.ItemType.Cactus_Red)
        {
            clsCoin.SetMainTexture(m_AwardTexture[nItemType]);
        }
        return clsCoin;
    }
    //===============================================================//
    static bool s_bExitScenceFile = false;
    /// <summary>
    /// True once any ScenceRecorder has read a file holding data; the flag is static and nothing
    /// here resets it.
    /// </summary>
    public static bool IsExitScenceFile() { return s_bExitScenceFile; }
}
