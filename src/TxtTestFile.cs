/*
 * Saves and loads fifteen luck counters from GlobalStatistics.m_tagLuckData as text lines in
 * TestFile.txt through BaseDataFile. DataToString copies each counter into a fixed slot of
 * m_lstFileData before writing, and StringToData parses the slots back after reading. Both methods
 * must use the same slot for each counter, or loaded values land in the wrong counters.
 */
using UnityEngine;


public class TxtTestFile : BaseDataFile
{

	public TxtTestFile() : base()
	{

	}

	protected override void InitData()
	{
        // Sets the file name and sets SETTING_DATA_MAX_VARIABLE to 15, matching slots 0 to 14 used
        // by both conversion methods.
        m_strDefualtFileName = "TestFile.txt";

        // 这里要保存的数据设置为15个
        SETTING_DATA_MAX_VARIABLE = 15;
    }


    /// <summary>
    /// 初始化要保存的数据, 将数据转化为字符串保存到列表中, 
    /// 列表将在WriteFile()方法中被写入到本地存储空间
    /// </summary>
    protected override bool DataToString()
    {
        // With an empty list this returns false and changes nothing; with some entries but fewer
        // than 15, the first missing index throws ArgumentOutOfRangeException.
        if (m_lstFileData.Count > 0)
        {
            m_lstFileData[0] = GlobalStatistics.m_tagLuckData.nTotalLuckCounts.ToString();
            m_lstFileData[1] =  GlobalStatistics.m_tagLuckData.nLightningCount.ToString();
            m_lstFileData[2] =  GlobalStatistics.m_tagLuckData.nVenomCount.ToString();
            m_lstFileData[3] =  GlobalStatistics.m_tagLuckData.nFlameCount.ToString();
            m_lstFileData[4] =  GlobalStatistics.m_tagLuckData.nDeathCount.ToString();
            m_lstFileData[5] =  GlobalStatistics.m_tagLuckData.nDoubleCoin.ToString();
            m_lstFileData[6] =  GlobalStatistics.m_tagLuckData.nCoinX12Count.ToString();
            m_lstFileData[7] =  GlobalStatistics.m_tagLuckData.nJackpot20Count.ToString();
            m_lstFileData[8] =  GlobalStatistics.m_tagLuckData.nJackpot30Count.ToString();
            m_lstFileData[9] =  GlobalStatistics.m_tagLuckData.nCoinX2Count.ToString();
            m_lstFileData[10] =  GlobalStatistics.m_tagLuckData.nCoinX4Count.ToString();
            m_lstFileData[11] =  GlobalStatistics.m_tagLuckData.nCoinX6Count.ToString();
            m_lstFileData[12] =  GlobalStatistics.m_tagLuckData.nBonusCount.ToString();
            m_lstFileData[13] =  GlobalStatistics.m_tagLuckData.nJackpot50Count.ToString();
            m_lstFileData[14] =  GlobalStatistics.m_tagLuckData.nJackpot100Count.ToString();
            
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// 以数组的序列读取数据, 数组是升序排序(从0开始), 注意读取的变脸和保存的时候的
    /// 位置要写对, 不能出现错误
    /// </summary>
    protected override void StringToData()
    {
        // int.Parse throws on any line that is not a whole number, so a damaged file stops loading
        // at that slot and leaves the later counters unchanged.
        if (m_lstFileData.Count > 0)
        {
			GlobalStatistics.m_tagLuckData.nTotalLuckCounts = int.Parse(m_lstFileData[0].ToString());
			GlobalStatistics.m_tagLuckData.nLightningCount = int.Parse(m_lstFileData[1].ToString());
			GlobalStatistics.m_tagLuckData.nVenomCount = int.Parse(m_lstFileData[2].ToString());
			GlobalStatistics.m_tagLuckData.nFlameCount = int.Parse(m_lstFileData[3].ToString());
			GlobalStatistics.m_tagLuckData.nDeathCount = int.Parse(m_lstFileData[4].ToString());
			GlobalStatistics.m_tagLuckData.nDoubleCoin = int.Parse(m_lstFileData[5].ToString());
			GlobalStatistics.m_tagLuckData.nCoinX12Count = int.Parse(m_lstFileData[6].ToString());
			GlobalStatistics.m_tagLuckData.nJackpot20Count = int.Parse(m_lstFileData[7].ToString());
			GlobalStatistics.m_tagLuckData.nJackpot30Count = int.Parse(m_lstFileData[8].ToString());
			GlobalStatistics.m_tagLuckData.nCoinX2Count = int.Parse(m_lstFileData[9].ToString());
			GlobalStatistics.m_tagLuckData.nCoinX4Count = int.Parse(m_lstFileData[10].ToString());
			GlobalStatistics.m_tagLuckData.nCoinX6Count = int.Parse(m_lstFileData[11].ToString());
			GlobalStatistics.m_tagLuckData.nBonusCount  = int.Parse(m_lstFileData[12].ToString());
			GlobalStatistics.m_tagLuckData.nJackpot50Count  = int.Parse(m_lstFileData[13].ToString());
			GlobalStatistics.m_tagLuckData.nJackpot100Count  = int.Parse(m_lstFileData[14].ToString());
        }
    }
}
