/*
 * Reads and writes one object's data as a flat list of values in a per-platform file, stored
 * either as text lines or as length-prefixed binary strings. Init must run first: it records the
 * format, lets the subclass set the file name and value count through InitData, and builds the
 * path. ReadFile then either creates an empty file with default values or loads the list and hands
 * it to StringToData. Only after that does WriteFile accept a save, which asks DataToString to
 * fill the list and rewrites the whole file. Subclasses override InitData, DataToString and
 * StringToData to map their fields onto list slots.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class BaseDataFile : MonoBehaviour
{
	/// <summary>
	/// 是否为文本文件
	/// </summary>
	private bool m_bIsTxtFile = true;

	/// <summary>
	/// 是否需要保存数据
	/// </summary>
	protected bool m_bIsModify = false;
	
	/// <summary>
	/// 是否需要重置数据
	/// </summary>
	protected bool m_bIsReset = false;
	
	/// <summary>
	/// 数据是否已经要从文件中读取了
	/// </summary>
	protected bool m_bIsReadEnd = false;

	

	/// <summary>
	/// 文件读写流
	/// </summary>
	protected FileStream m_IOFileStream;
	
	/// <summary>
	/// 数据设置结构体
	/// </summary>
	protected TxtSetingFile.SettingData m_objLoadTarget;
	protected TxtSetingFile.SettingData m_objLoadSource;
	
	protected FileInfo fileInfo;  // 需要操作的文件信息

	/// <summary>
	/// 数据数组
	/// </summary>
	protected ArrayList m_lstFileData = new ArrayList();

	/// <summary>
	/// 该ClassName用于log
	/// </summary>
	protected string m_strClassName = "BaseDataFile";
	
	/// <summary>
	/// 默认的文件名称
	/// </summary>
	protected string m_strDefualtFileName = "BaseDataFile.txt";

	/// <summary>
	/// 要存储的Variable数量
	/// </summary>
	protected int SETTING_DATA_MAX_VARIABLE = 3;

	/// <summary>
	/// 初始化
	/// </summary>
	public void Init(string strClassName, bool bIsTxtFile)
	{
		m_bIsTxtFile = bIsTxtFile;
		m_strClassName = strClassName;
		// InitData runs before the path is built so that the subclass's file name is used.
		InitData();
		// iOS and Android use the app's persistent data folder; every other platform, the editor
		// included, uses StreamingAssets under the data folder.
		if (Application.platform == RuntimePlatform.IPhonePlayer)  // ios 平台下的路径
		{
			fileInfo = new System.IO.FileInfo(Application.persistentDataPath + "/" + m_strDefualtFileName);
			Debug.Log("RuntimePlatform.IPhonePlayer");
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			fileInfo = new System.IO.FileInfo(Application.persistentDataPath + "/" + m_strDefualtFileName);
			Debug.Log("RuntimePlatform.Android");
		}
		else
		{
			fileInfo = new System.IO.FileInfo(Application.dataPath + "/StreamingAssets/" + m_strDefualtFileName);
		}
	}

	/// <summary>
	/// 写文件
	/// </summary>
	public virtual void WriteFile()
	{
		if (m_bIsTxtFile)
		{
			WriteFile(Application.dataPath, m_strDefualtFileName);            
			return;
		}
		WriteBinaryFile();
	}
 
	protected virtual void InitData()
	{
	}
 
	/// <summary>
	/// 用变量值创建一个默认的字符串数据表
	/// </summary>
	/// <returns></returns>
	protected virtual bool CreateDefaultData()
	{
		// Fills the list with SETTING_DATA_MAX_VARIABLE boxed zeros (48 for achievements) so
		// DataToString has slots to overwrite. It appends to the list, so the list should be empty
		// when this is called.
		for (int k = 0; k < SETTING_DATA_MAX_VARIABLE; ++k)
		{
			m_lstFileData.Add(0);
		}
 
		return true;
	}
 
	/// <summary>
	/// 将结构体变量值转成字符串
	/// </summary>
	/// <returns></returns>
	protected virtual bool DataToString()
	{
		// The base layout matches the default count of 3: experience, level and next-level
		// experience in slots 0–2.
		if (m_lstFileData.Count > 0)
		{
			m_lstFileData[0] = PlayerData.g_tagPlayerData.nCurExperience.ToString();
			m_lstFileData[1] = PlayerData.g_tagPlayerData.nCurLevel.ToString();
			m_lstFileData[2] = PlayerData.g_tagPlayerData.nNexLevelExperience.ToString();
			return true;
		}
		return false;
	}
 
	/// <summary>
	/// 将字符串赋值给结构体变量
	/// </summary>
	protected virtual void StringToData()
	{
		if (m_lstFileData.Count > 0)
		{
			PlayerData.g_tagPlayerData.nCurExperience = int.Parse(m_lstFileData[0].ToString());
			PlayerData.g_tagPlayerData.nCurLevel = int.Parse(m_lstFileData[1].ToString());
			PlayerData.g_tagPlayerData.nNexLevelExperience = int.Parse(m_lstFileData[2].ToString());
			m_objLoadTarget = m_objLoadSource;
		}
	}

	/// <summary>
	/// 在相应的位置创建文件
	/// </summary>
	public virtual bool CreateFile()
	{
		StreamWriter writer = null;
		// An empty file is one that a first run made and never wrote: it is made again.
		if (!fileInfo.Exists || fileInfo.Length == 0)
		{
			try
			{
				// A missing or empty file is replaced with an empty one, and the defaults go into
				// memory only. StringToData is not called, so fields keep their current in-memory
				// values until WriteFile saves them.
				writer = fileInfo.CreateText();
			}
			catch (Exception e)
			{
				Debug.Log(e.Message);
				return false;
			}
			writer.Close();
			writer.Dispose();
			//创建默认数据
			CreateDefaultData();
			Debug.Log("m_lstFileData.Count:" + m_lstFileData.Count);
			// Marks loading as done so that WriteFile will accept the default data.
			m_bIsReadEnd = true;
			
			return true;
		}
		return false;
	}
 
	/// <summary>
	/// 读文件
	/// </summary>
	public void ReadFile()
	{		
		if (m_bIsTxtFile)
		{
			// CreateFile returns true only when it has just made the file, in which case reading
			// is skipped. False means the file already has content or could not be created, and
			// the file is then read.
			if (!CreateFile())
			{
                ReadFile(Application.dataPath, m_strDefualtFileName);
			}
			return;
		}
		ReadBinaryFile();
	}
	
	/// <summary>
	/// 读txt文件
	/// </summary>
	/// <param name="Path"></param>
	/// <param name="name"></param>
	/// <returns>字符串流</returns>
	protected virtual ArrayList ReadFile(string Path, string name)
	{
		StreamReader reader = null;

        try
        {
            reader = fileInfo.OpenText();
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            // On an open failure the list is returned unchanged and m_bIsReadEnd is not set here,
            // so WriteFile stays refused unless an earlier load succeeded.
            return m_lstFileData;
        }
		
		string strLine;
		// Each line becomes one string entry. The line count is not checked here, so StringToData
		// receives the file however long or short it is.
		m_lstFileData.Clear();
		while ((strLine = reader.ReadLine()) != null)
		{
			m_lstFileData.Add(strLine);
		}
		reader.Close();
		reader.Dispose();
		StringToData();
		m_bIsReadEnd = true;
		return m_lstFileData;
	}

	/// <summary>
	/// 写文件
	/// </summary>
	/// <param name="Path"></param>
	/// <param name="name"></param>
	private void WriteFile(string Path, string name)
	{
		// Refusing to save before a load or default creation keeps an unread file from being
		// overwritten with in-memory values.
		if (!m_bIsReadEnd)
		{
			Debug.Log("WriteFile fails!" + m_bIsReadEnd.ToString());
			return;
		}
		if (!DataToString())
		{
			Debug.Log( m_strClassName + ":DataToString() fails!");
			return;
		}

        StreamWriter writer = null;

		try
		{
			// The old file is deleted and recreated so the new lines replace it entirely; if
			// either step throws, nothing is written.
			fileInfo.Delete();
            writer = fileInfo.CreateText();
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
			return;
		}

		for (int i = 0; i < m_lstFileData.Count; i++)
		{
            // WriteLine(object) writes each entry's ToString, so both boxed numbers and strings
            // produce lines that StringToData can parse.
            writer.WriteLine(m_lstFileData[i]);
        }
        writer.Close();
        writer.Dispose();
	}

	/// <summary>
	/// 设置IsReset为true
	/// </summary>
	public void Reset()
	{
		m_bIsReset = true;
	}
	
	#region 读写二进制文件
	/// <summary>
	/// 在相应的位置创建文件
	/// </summary>
	protected virtual bool CreateBinaryFile()
	{
		// An empty file is one that a first run made and never wrote: it is made again.
		if (!fileInfo.Exists || fileInfo.Length == 0)
		{
			//创建文件流
			try
			{				
                // Opening with Create and closing at once leaves a zero-length file. As in
                // CreateFile, the defaults stay in memory until WriteBinaryFile runs.
                m_IOFileStream = new FileStream(fileInfo.FullName, FileMode.Create, FileAccess.ReadWrite);
			}
			catch (Exception e)
			{
				Debug.Log(e.Message);
				return false;
			}
            m_IOFileStream.Close();
            m_IOFileStream.Dispose();
			//创建默认数据
			CreateDefaultData();
            Debug.Log("m_lstFileData.Count:" + m_lstFileData.Count);
			m_bIsReadEnd = true;
			
			return true;
		}
		return false;
	}

	/// <summary>
	/// 读二进制文件
	/// </summary>
	/// <returns></returns>
	private ArrayList ReadBinaryFile()
	{
		if (!CreateBinaryFile())
		{
            return ReadBinaryFile(fileInfo.FullName);
		}
		return m_lstFileData;
	}

	/// <summary>
	/// 读二进制文件
	/// </summary>
	/// <param name="FileName"></param>
	/// <returns></returns>
	protected virtual ArrayList ReadBinaryFile(string FileName)
	{
		BinaryReader reader;
        try
        {
            // Reads exactly SETTING_DATA_MAX_VARIABLE length-prefixed strings in BinaryReader
            // format. A shorter file throws EndOfStreamException, and any extra data is ignored.
            m_IOFileStream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read);
            reader = new BinaryReader(m_IOFileStream);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return m_lstFileData;
        }		

		string strLine;
		m_lstFileData.Clear();
		for (int k = 0; k < SETTING_DATA_MAX_VARIABLE; ++k)
		{
			strLine = reader.ReadString();
			m_lstFileData.Add(strLine);
		}
		reader.Close();
		m_IOFileStream.Close();
		m_IOFileStream.Dispose();
		StringToData();
		m_bIsReadEnd = true;
		return m_lstFileData;
	}
	
	/// <summary>
	/// 写二进制文件
	/// </summary>
	protected virtual bool WriteBinaryFile()
	{
		if (!m_bIsReadEnd)
		{
			Debug.Log("WriteFile fails!" + m_bIsReadEnd.ToString());
			return false;
		}
		if (!DataToString())
		{
			Debug.Log(m_strClassName + ":DataToString() fails!");
			return false;
		}

		//创建文件流
		try
		{
			m_IOFileStream = new FileStream(fileInfo.FullName, FileMode.Create, FileAccess.ReadWrite);
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
			return false;
		}

		BinaryWriter writer = new BinaryWriter(m_IOFileStream);

		for (int i = 0; i < m_lstFileData.Count; i++)
		{
			// Every entry must be a string at this point, because the cast throws on any other
			// type. BinaryWriter gives each one the length prefix that ReadString in
			// ReadBinaryFile expects.
			writer.Write((string)m_lstFileData[i]);
		}
		writer.Close();
        m_IOFileStream.Close();
        m_IOFileStream.Dispose();
		return true;
	}
	#endregion
}
