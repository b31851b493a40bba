/*
 * Saves and restores the player's item state as a flat list of 102 text slots. Each slot is tied
 * by a fixed index to a static field of GlobalStatistics. DataToString copies these into the list:
 * the award counts, the born-award counts, the exchange-coin and summon flags, the intensify
 * levels and the active coin type. StringToData parses the list back into the same fields. The two
 * methods must agree slot for slot, so any change to one mapping needs the same change in the
 * other and in the slot count set by InitData.
 */
using UnityEngine;

/// <summary>
/// Supplies the file name, the slot count and the two mapping methods that BaseDataFile relies on;
/// it declares no fields of its own.
/// </summary>
public class TxtPlayerItemDataFile : BaseDataFile
{
    /// <summary>
    /// Empty; the file name and slot count are set in the InitData override instead.
    /// </summary>
    public TxtPlayerItemDataFile()
    {
    }
    //---初始化
    protected override void InitData()
    {
        // Only a bare file name is given here, so which directory it is read from or written to is
        // settled outside this class.
        m_strDefualtFileName = "PlayerItemData.txt";	//---檔案名稱
        // Must equal the number of slots the two mapping methods use: indices 0 through 101 make
        // 102. To add a field, put it at index 102, raise this count to 103 and add the matching
        // line to both methods. Inserting in the middle would shift every later index, so a file
        // written with the old layout would load values into the wrong fields.
        SETTING_DATA_MAX_VARIABLE = 102;				//---資料變數數量
    }

    //---轉換為列表資料
    protected override bool DataToString()
    {
        // Only an empty list is rejected: the method returns false and no slot is touched. A
        // non-empty list must already hold all 102 slots, since the lines below index it directly
        // up to 101 and never add entries.
        if (m_lstFileData.Count > 0)
        {
            //---存放設定資料進列表
            m_lstFileData[0] = GlobalStatistics.m_tagGetAwardItemData.nBase_Coin.ToString();               	//---基礎金幣
            // Slots 0 to 32 hold the GetAward counts in a fixed order: base coin, then the jewel,
            // rabbit ear, glasses, shell, peach and crown colors, the five named coins, the coin
            // amounts and boxes, and the three bonus counts. Each int is stored with ToString, so
            // a count of 12 becomes the text "12".
            m_lstFileData[1] = GlobalStatistics.m_tagGetAwardItemData.nJewel_Green.ToString();					//---綠寶石
            m_lstFileData[2] = GlobalStatistics.m_tagGetAwardItemData.nJewel_Bule.ToString();              	//---藍寶石
            m_lstFileData[3] = GlobalStatistics.m_tagGetAwardItemData.nJewel_Red.ToString();               	//---紅寶石
            m_lstFileData[4] = GlobalStatistics.m_tagGetAwardItemData.nRabbit_Ear_Green.ToString();        	//---綠兔耳
            m_lstFileData[5] = GlobalStatistics.m_tagGetAwardItemData.nRabbit_Ear_Bule.ToString();         	//---藍兔耳
            m_lstFileData[6] = GlobalStatistics.m_tagGetAwardItemData.nRabbit_Ear_Red.ToString();          	//---紅兔耳
            m_lstFileData[7] = GlobalStatistics.m_tagGetAwardItemData.nGlasses_Green.ToString();              	//---綠眼鏡
            m_lstFileData[8] = GlobalStatistics.m_tagGetAwardItemData.nGlasses_Bule.ToString();               	//---藍眼鏡
            m_lstFileData[9] = GlobalStatistics.m_tagGetAwardItemData.nGlasses_Red.ToString();                	//---紅眼鏡
            m_lstFileData[10] = GlobalStatistics.m_tagGetAwardItemData.nTortoise_Shell_Green.ToString();    	//---綠貝殼
            m_lstFileData[11] = GlobalStatistics.m_tagGetAwardItemData.nTortoise_Shell_Bule.ToString();     	//---藍貝殼
            m_lstFileData[12] = GlobalStatistics.m_tagGetAwardItemData.nTortoise_Shell_Red.ToString();      	//---紅貝殼
            m_lstFileData[13] = GlobalStatistics.m_tagGetAwardItemData.nPeach_Green.ToString();             	//---綠大桃
            m_lstFileData[14] = GlobalStatistics.m_tagGetAwardItemData.nPeach_Blue.ToString();              	//---藍大桃
            m_lstFileData[15] = GlobalStatistics.m_tagGetAwardItemData.nPeach_Red.ToString();               	//---紅大桃
            m_lstFileData[16] = GlobalStatistics.m_tagGetAwardItemData.nCrown_Green.ToString();             	//---綠皇冠
            m_lstFileData[17] = GlobalStatistics.m_tagGetAwardItemData.nCrown_Blue.ToString();              	//---藍皇冠
            m_lstFileData[18] = GlobalStatistics.m_tagGetAwardItemData.nCrown_Red.ToString();               	//---紅皇冠
            // Slots 19 to 23 are the same five coin kinds whose levels go in slots 75 to 79, in
            // the same order: Lightning, Venom, Fire, Death, Double.
            m_lstFileData[19] = GlobalStatistics.m_tagGetAwardItemData.nLightning_Coin.ToString();          	//---雷電幣
            m_lstFileData[20] = GlobalStatistics.m_tagGetAwardItemData.nVenom_Coin.ToString();              	//---毒液幣
            m_lstFileData[21] = GlobalStatistics.m_tagGetAwardItemData.nFire_Coin.ToString();               	//---焚火幣
            m_lstFileData[22] = GlobalStatistics.m_tagGetAwardItemData.nDeath_Coin.ToString();              	//---死亡幣
            m_lstFileData[23] = GlobalStatistics.m_tagGetAwardItemData.nDouble_Coin.ToString();             	//---雙倍幣
            m_lstFileData[24] = GlobalStatistics.m_tagGetAwardItemData.nTwo_Coin.ToString();                	//---兩金幣
            m_lstFileData[25] = GlobalStatistics.m_tagGetAwardItemData.nFour_Coin.ToString();               	//---四金幣
            m_lstFileData[26] = GlobalStatistics.m_tagGetAwardItemData.nSix_Coin.ToString();                	//---六金幣
            m_lstFileData[27] = GlobalStatistics.m_tagGetAwardItemData.nTwelve_Coin.ToString();             	//---十二金幣
            m_lstFileData[28] = GlobalStatistics.m_tagGetAwardItemData.nTwenty_Coin_Box.ToString();         	//---二十金幣盒
            m_lstFileData[29] = GlobalStatistics.m_tagGetAwardItemData.nThirty_Coin_Box.ToString();         	//---三十金幣盒
            m_lstFileData[30] = GlobalStatistics.m_tagGetAwardItemData.nBonus.ToString();                   	//---紅利
            m_lstFileData[31] = GlobalStatistics.m_tagGetAwardItemData.nBonus50.ToString();                    //---紅利50
            m_lstFileData[32] = GlobalStatistics.m_tagGetAwardItemData.nBonus100.ToString();                   //---紅利100
            // Slots 33 to 65 repeat the GetAward layout for m_tagBornAwardItemData, so a field at
            // GetAward slot i sits at born slot i + 33. For example, nCrown_Red is slot 18 in the
            // first block and 18 + 33 = 51 here.
            m_lstFileData[33] = GlobalStatistics.m_tagBornAwardItemData.nBase_Coin.ToString();               	//---Base_Coin
            m_lstFileData[34] = GlobalStatistics.m_tagBornAwardItemData.nJewel_Green.ToString();               //---nJewel_Green
            m_lstFileData[35] = GlobalStatistics.m_tagBornAwardItemData.nJewel_Bule.ToString();               	//---nJewel_Blue
            m_lstFileData[36] = GlobalStatistics.m_tagBornAwardItemData.nJewel_Red.ToString();               	//---nJewel_Red
            m_lstFileData[37] = GlobalStatistics.m_tagBornAwardItemData.nRabbit_Ear_Green.ToString();          //---nRabbit_Green
            m_lstFileData[38] = GlobalStatistics.m_tagBornAwardItemData.nRabbit_Ear_Bule.ToString();			//---nRabbit_Blue
            m_lstFileData[39] = GlobalStatistics.m_tagBornAwardItemData.nRabbit_Ear_Red.ToString();			//---nRabbit_Red
            m_lstFileData[40] = GlobalStatistics.m_tagBornAwardItemData.nGlasses_Green.ToString();				//---nGlasses_Green
            m_lstFileData[41] = GlobalStatistics.m_tagBornAwardItemData.nGlasses_Bule.ToString();				//---nGlasses_Blue
            m_lstFileData[42] = GlobalStatistics.m_tagBornAwardItemData.nGlasses_Red.ToString();				//---nGlasses_Red
            m_lstFileData[43] = GlobalStatistics.m_tagBornAwardItemData.nTortoise_Shell_Green.ToString();		//---nShell_Green
            m_lstFileData[44] = GlobalStatistics.m_tagBornAwardItemData.nTortoise_Shell_Bule.ToString();		//---nShell_Blue
            m_lstFileData[45] = GlobalStatistics.m_tagBornAwardItemData.nTortoise_Shell_Red.ToString();		//---nShell_Red
            m_lstFileData[46] = GlobalStatistics.m_tagBornAwardItemData.nPeach_Green.ToString();				//---nPeach_Green
            m_lstFileData[47] = GlobalStatistics.m_tagBornAwardItemData.nPeach_Blue.ToString();				//---nPeach_Blue
            m_lstFileData[48] = GlobalStatistics.m_tagBornAwardItemData.nPeach_Red.ToString();                 //---nPeach_Red
            m_lstFileData[49] = GlobalStatistics.m_tagBornAwardItemData.nCrown_Green.ToString();               //---nCrown_Green
            m_lstFileData[50] = GlobalStatistics.m_tagBornAwardItemData.nCrown_Blue.ToString();				//---nCrown_Blue
            m_lstFileData[51] = GlobalStatistics.m_tagBornAwardItemData.nCrown_Red.ToString();				    //---nCrown_Red
            m_lstFileData[52] = GlobalStatistics.m_tagBornAwardItemData.nLightning_Coin.ToString();			//---nLightning_Coin
            m_lstFileData[53] = GlobalStatistics.m_tagBornAwardItemData.nVenom_Coin.ToString();				//---nVenomCoin
            m_lstFileData[54] = GlobalStatistics.m_tagBornAwardItemData.nFire_Coin.ToString();				    //---nFire_Coin
            m_lstFileData[55] = GlobalStatistics.m_tagBornAwardItemData.nDeath_Coin.ToString();				//---nDeath_Coin
            m_lstFileData[56] = GlobalStatistics.m_tagBornAwardItemData.nDouble_Coin.ToString();				//---nDouble_Coin
            m_lstFileData[57] = GlobalStatistics.m_tagBornAwardItemData.nTwo_Coin.ToString();					//---nTwo_Coin
            m_lstFileData[58] = GlobalStatistics.m_tagBornAwardItemData.nFour_Coin.ToString();				    //---nFour_Coin
            m_lstFileData[59] = GlobalStatistics.m_tagBornAwardItemData.nSix_Coin.ToString();                  //---nSix_Coin
            m_lstFileData[60] = GlobalStatistics.m_tagBornAwardItemData.nTwelve_Coin.ToString();               //---nTwelve_Coin
            m_lstFileData[61] = GlobalStatistics.m_tagBornAwardItemData.nTwenty_Coin_Box.ToString();           //---nTwenty_Coin_Box
            m_lstFileData[62] = GlobalStatistics.m_tagBornAwardItemData.nThirty_Coin_Box.ToString();           //---nThirty_Coin_Box
            m_lstFileData[63] = GlobalStatistics.m_tagBornAwardItemData.nBonus.ToString();                     //---nBonus
            m_lstFileData[64] = GlobalStatistics.m_tagBornAwardItemData.nBonus50.ToString();                   //---nBonus50
            m_lstFileData[65] = GlobalStatistics.m_tagBornAwardItemData.nBonus100.ToString();                  //---nBonus100
            // Slots 66 to 74 hold nine bools of m_tagExchangeCoinItemData. bool.ToString writes
            // "True" or "False", which StringToData reads back with bool.Parse.
            m_lstFileData[66] = GlobalStatistics.m_tagExchangeCoinItemData.bStrawberry.ToString();             //---bStrawberry
            m_lstFileData[67] = GlobalStatistics.m_tagExchangeCoinItemData.bFootball.ToString();               //---bFootball
            m_lstFileData[68] = GlobalStatistics.m_tagExchangeCoinItemData.bJiong.ToString();                  //---bJiong
            m_lstFileData[69] = GlobalStatistics.m_tagExchangeCoinItemData.bFivePointedStar.ToString();        //---bFivePointedStar
            m_lstFileData[70] = GlobalStatistics.m_tagExchangeCoinItemData.bSunflower.ToString();              //---bSunflower
            m_lstFileData[71] = GlobalStatistics.m_tagExchangeCoinItemData.bSkeleton.ToString();               //---bSkeleton
            m_lstFileData[72] = GlobalStatistics.m_tagExchangeCoinItemData.bLove.ToString();                   //---bLove
            m_lstFileData[73] = GlobalStatistics.m_tagExchangeCoinItemData.bSun.ToString();                    //---bSun
            m_lstFileData[74] = GlobalStatistics.m_tagExchangeCoinItemData.bClover.ToString();                 //---bClover
            // Slots 75 to 79 hold the five intensify levels, one per coin kind, in the order used
            // by slots 19 to 23.
            m_lstFileData[75] = GlobalStatistics.m_tagIntensifyItemData.nLightning_Coin_Lv.ToString();    		//---Lightning_Coin_Lv
            m_lstFileData[76] = GlobalStatistics.m_tagIntensifyItemData.nVenom_Coin_Lv.ToString();    			//---Venom_Coin_Lv
            m_lstFileData[77] = GlobalStatistics.m_tagIntensifyItemData.nFire_Coin_Lv.ToString();    			//---Fire_Coin_Lv
            m_lstFileData[78] = GlobalStatistics.m_tagIntensifyItemData.nDeath_Coin_Lv.ToString();    			//---Death_Coin_Lv
            m_lstFileData[79] = GlobalStatistics.m_tagIntensifyItemData.nDouble_Coin_Lv.ToString();    		//---Double_Coin_Lv
            // Slots 80 to 82 copy the first three entries of m_tagSummonNPCData by position.
            // StringToData reads them with bool.Parse, so each entry's text must be one that
            // bool.Parse accepts for the round trip to work.
            m_lstFileData[80] = GlobalStatistics.m_tagSummonNPCData[0].ToString();			//---nDonggeSi
            m_lstFileData[81] = GlobalStatistics.m_tagSummonNPCData[1].ToString();		//---nBaiZhouNa
            m_lstFileData[82] = GlobalStatistics.m_tagSummonNPCData[2].ToString();		//---nBaiAnBuSi
            // The active coin type is stored as its underlying integer, not its name. Renumbering
            // the CoinItemType members would therefore change what a saved value means on load.
            m_lstFileData[83] = ((int)GlobalStatistics.m_eActiveCoinItemType).ToString();			//---current weapon in use
            // Slots 84 to 92 hold the Ananas, Jasmine and Cactus counts of GetAward, each kind as
            // green, blue, red. Because they follow slot 83, every earlier slot keeps its index.
            m_lstFileData[84] = GlobalStatistics.m_tagGetAwardItemData.nAnanas_Green.ToString();				//---菠萝綠
            m_lstFileData[85] = GlobalStatistics.m_tagGetAwardItemData.nAnanas_Blue.ToString();				//---菠萝藍
            m_lstFileData[86] = GlobalStatistics.m_tagGetAwardItemData.nAnanas_Red.ToString();				    //---菠萝紅
            m_lstFileData[87] = GlobalStatistics.m_tagGetAwardItemData.nJasmine_Green.ToString();				//---茉莉綠
            m_lstFileData[88] = GlobalStatistics.m_tagGetAwardItemData.nJasmine_Blue.ToString();				//---茉莉藍
            m_lstFileData[89] = GlobalStatistics.m_tagGetAwardItemData.nJasmine_Red.ToString();				//---茉莉紅
            m_lstFileData[90] = GlobalStatistics.m_tagGetAwardItemData.nCactus_Green.ToString();				//---仙人掌綠
            m_lstFileData[91] = GlobalStatistics.m_tagGetAwardItemData.nCactus_Blue.ToString();				//---仙人掌藍
            m_lstFileData[92] = GlobalStatistics.m_tagGetAwardItemData.nCactus_Red.ToString();				    //---仙人掌紅
            // Slots 93 to 101 mirror 84 to 92 for the born data, offset by 9. nCactus_Red is slot
            // 92 above and 92 + 9 = 101 here, the last slot, which is why the slot count is 102.
            m_lstFileData[93] = GlobalStatistics.m_tagBornAwardItemData.nAnanas_Green.ToString();				//---菠萝綠
            m_lstFileData[94] = GlobalStatistics.m_tagBornAwardItemData.nAnanas_Blue.ToString();				//---菠萝藍
            m_lstFileData[95] = GlobalStatistics.m_tagBornAwardItemData.nAnanas_Red.ToString();				//---菠萝紅
            m_lstFileData[96] = GlobalStatistics.m_tagBornAwardItemData.nJasmine_Green.ToString();				//---茉莉綠
            m_lstFileData[97] = GlobalStatistics.m_tagBornAwardItemData.nJasmine_Blue.ToString();				//---茉莉藍
            m_lstFileData[98] = GlobalStatistics.m_tagBornAwardItemData.nJasmine_Red.ToString();				//---茉莉紅
            m_lstFileData[99] = GlobalStatistics.m_tagBornAwardItemData.nCactus_Green.ToString();				//---仙人掌綠
            m_lstFileData[100] = GlobalStatistics.m_tagBornAwardItemData.nCactus_Blue.ToString();				//---仙人掌藍
            m_lstFileData[101] = GlobalStatistics.m_tagBornAwardItemData.nCactus_Red.ToString();				//---仙人掌紅
            // True tells the caller every slot was filled; the length of the list is left as it
            // was.
            return true;
        }
        else
            return false;
    }

    //---字串資料類型轉換
    protected override void StringToData()
    {
        // As in DataToString, only emptiness is checked. The lines below index up to 101, so on a
        // shorter list the first missing index throws. Fields assigned before that point keep
        // their new values and later fields keep their old ones.
        if (m_lstFileData.Count > 0)
        {
            // Each slot's ToString gives its text, which int.Parse turns back into the count: "12"
            // becomes 12. Empty or non-numeric text throws FormatException, and a number beyond
            // int range throws OverflowException, stopping the load at that slot.
            GlobalStatistics.m_tagGetAwardItemData.nBase_Coin               = int.Parse(m_lstFileData[0].ToString());   //---基礎金幣
            GlobalStatistics.m_tagGetAwardItemData.nJewel_Green             = int.Parse(m_lstFileData[1].ToString());   //---綠寶石
            GlobalStatistics.m_tagGetAwardItemData.nJewel_Bule              = int.Parse(m_lstFileData[2].ToString());   //---藍寶石
            GlobalStatistics.m_tagGetAwardItemData.nJewel_Red               = int.Parse(m_lstFileData[3].ToString());   //---紅寶石
            GlobalStatistics.m_tagGetAwardItemData.nRabbit_Ear_Green        = int.Parse(m_lstFileData[4].ToString());   //---綠兔耳
            GlobalStatistics.m_tagGetAwardItemData.nRabbit_Ear_Bule         = int.Parse(m_lstFileData[5].ToString());   //---藍兔耳
            GlobalStatistics.m_tagGetAwardItemData.nRabbit_Ear_Red          = int.Parse(m_lstFileData[6].ToString());   //---紅兔耳
            GlobalStatistics.m_tagGetAwardItemData.nGlasses_Green           = int.Parse(m_lstFileData[7].ToString());   //---綠眼鏡
            GlobalStatistics.m_tagGetAwardItemData.nGlasses_Bule            = int.Parse(m_lstFileData[8].ToString());   //---藍眼鏡
            GlobalStatistics.m_tagGetAwardItemData.nGlasses_Red             = int.Parse(m_lstFileData[9].ToString());   //---紅眼鏡
            GlobalStatistics.m_tagGetAwardItemData.nTortoise_Shell_Green    = int.Parse(m_lstFileData[10].ToString());   //---綠貝殼
            GlobalStatistics.m_tagGetAwardItemData.nTortoise_Shell_Bule     = int.Parse(m_lstFileData[11].ToString());   //---藍貝殼
            GlobalStatistics.m_tagGetAwardItemData.nTortoise_Shell_Red      = int.Parse(m_lstFileData[12].ToString());   //---紅貝殼
            GlobalStatistics.m_tagGetAwardItemData.nPeach_Green             = int.Parse(m_lstFileData[13].ToString());   //---綠大桃
            GlobalStatistics.m_tagGetAwardItemData.nPeach_Blue              = int.Parse(m_lstFileData[14].ToString());   //---藍大桃
            GlobalStatistics.m_tagGetAwardItemData.nPeach_Red               = int.Parse(m_lstFileData[15].ToString());   //---紅大桃
            GlobalStatistics.m_tagGetAwardItemData.nCrown_Green             = int.Parse(m_lstFileData[16].ToString());   //---綠皇冠
            GlobalStatistics.m_tagGetAwardItemData.nCrown_Blue              = int.Parse(m_lstFileData[17].ToString());   //---藍皇冠
            GlobalStatistics.m_tagGetAwardItemData.nCrown_Red               = int.Parse(m_lstFileData[18].ToString());   //---紅皇冠
            GlobalStatistics.m_tagGetAwardItemData.nLightning_Coin          = int.Parse(m_lstFileData[19].ToString());   //---雷電幣
            GlobalStatistics.m_tagGetAwardItemData.nVenom_Coin              = int.Parse(m_lstFileData[20].ToString());   //---毒液幣
            GlobalStatistics.m_tagGetAwardItemData.nFire_Coin               = int.Parse(m_lstFileData[21].ToString());   //---焚火幣
            GlobalStatistics.m_tagGetAwardItemData.nDeath_Coin              = int.Parse(m_lstFileData[22].ToString());   //---死亡幣
            GlobalStatistics.m_tagGetAwardItemData.nDouble_Coin             = int.Parse(m_lstFileData[23].ToString());   //---雙倍幣
            GlobalStatistics.m_tagGetAwardItemData.nTwo_Coin                = int.Parse(m_lstFileData[24].ToString());   //---兩金幣
            GlobalStatistics.m_tagGetAwardItemData.nFour_Coin               = int.Parse(m_lstFileData[25].ToString());   //---四金幣
            GlobalStatistics.m_tagGetAwardItemData.nSix_Coin                = int.Parse(m_lstFileData[26].ToString());   //---六金幣
            GlobalStatistics.m_tagGetAwardItemData.nTwelve_Coin             = int.Parse(m_lstFileData[27].ToString());   //---十二金幣
            GlobalStatistics.m_tagGetAwardItemData.nTwenty_Coin_Box         = int.Parse(m_lstFileData[28].ToString());   //---二十金幣盒
            GlobalStatistics.m_tagGetAwardItemData.nThirty_Coin_Box         = int.Parse(m_lstFileData[29].ToString());   //---三十金幣盒
            GlobalStatistics.m_tagGetAwardItemData.nBonus                   = int.Parse(m_lstFileData[30].ToString());   //---紅利
            GlobalStatistics.m_tagGetAwardItemData.nBonus50                 = int.Parse(m_lstFileData[31].ToString());   //---紅利50
            GlobalStatistics.m_tagGetAwardItemData.nBonus100                = int.Parse(m_lstFileData[32].ToString());   //---紅利100
            // Born values are read with the same +33 offset used when writing: slot 33 is the born
            // base coin, just as slot 0 is the GetAward one.
            GlobalStatistics.m_tagBornAwardItemData.nBase_Coin              = int.Parse(m_lstFileData[33].ToString());   //---Base_Coin
            GlobalStatistics.m_tagBornAwardItemData.nJewel_Green            = int.Parse(m_lstFileData[34].ToString());   //---nJewel_Green
            GlobalStatistics.m_tagBornAwardItemData.nJewel_Bule             = int.Parse(m_lstFileData[35].ToString());   //---nJewel_Blue
            GlobalStatistics.m_tagBornAwardItemData.nJewel_Red              = int.Parse(m_lstFileData[36].ToString());   //---nJewel_Red
            GlobalStatistics.m_tagBornAwardItemData.nRabbit_Ear_Green       = int.Parse(m_lstFileData[37].ToString());   //---nRabbit_Green
            GlobalStatistics.m_tagBornAwardItemData.nRabbit_Ear_Bule        = int.Parse(m_lstFileData[38].ToString());   //---nRabbit_Blue
            GlobalStatistics.m_tagBornAwardItemData.nRabbit_Ear_Red         = int.Parse(m_lstFileData[39].ToString());   //---nRabbit_Red
            GlobalStatistics.m_tagBornAwardItemData.nGlasses_Green          = int.Parse(m_lstFileData[40].ToString());   //---nGlasses_Green
            GlobalStatistics.m_tagBornAwardItemData.nGlasses_Bule           = int.Parse(m_lstFileData[41].ToString());   //---nGlasses_Blue
            GlobalStatistics.m_tagBornAwardItemData.nGlasses_Red            = int.Parse(m_lstFileData[42].ToString());   //---nGlasses_Red
            GlobalStatistics.m_tagBornAwardItemData.nTortoise_Shell_Green   = int.Parse(m_lstFileData[43].ToString());   //---nShell_Green
            GlobalStatistics.m_tagBornAwardItemData.nTortoise_Shell_Bule    = int.Parse(m_lstFileData[44].ToString());   //---nShell_Blue
            GlobalStatistics.m_tagBornAwardItemData.nTortoise_Shell_Red     = int.Parse(m_lstFileData[45].ToString());   //---nShell_Red
            GlobalStatistics.m_tagBornAwardItemData.nPeach_Green            = int.Parse(m_lstFileData[46].ToString());   //---nPeach_Green
            GlobalStatistics.m_tagBornAwardItemData.nPeach_Blue             = int.Parse(m_lstFileData[47].ToString());   //---nPeach_Blue
            GlobalStatistics.m_tagBornAwardItemData.nPeach_Red              = int.Parse(m_lstFileData[48].ToString());   //---nPeach_Red
            GlobalStatistics.m_tagBornAwardItemData.nCrown_Green            = int.Parse(m_lstFileData[49].ToString());   //---nCrown_Green
            GlobalStatistics.m_tagBornAwardItemData.nCrown_Blue             = int.Parse(m_lstFileData[50].ToString());   //---nCrown_Blue
            GlobalStatistics.m_tagBornAwardItemData.nCrown_Red              = int.Parse(m_lstFileData[51].ToString());   //---nCrown_Red
            // The born nLightning_Coin comes from slot 52 = 19 + 33, matching where DataToString
            // wrote it.
            GlobalStatistics.m_tagBornAwardItemData.nLightning_Coin         = int.Parse(m_lstFileData[52].ToString());   //---nLightning_Coin
            GlobalStatistics.m_tagBornAwardItemData.nVenom_Coin             = int.Parse(m_lstFileData[53].ToString());   //---nVenomCoin
            GlobalStatistics.m_tagBornAwardItemData.nFire_Coin              = int.Parse(m_lstFileData[54].ToString());   //---nFire_Coin
            GlobalStatistics.m_tagBornAwardItemData.nDeath_Coin             = int.Parse(m_lstFileData[55].ToString());   //---nDeath_Coin
            GlobalStatistics.m_tagBornAwardItemData.nDouble_Coin            = int.Parse(m_lstFileData[56].ToString());   //---nDouble_Coin
            GlobalStatistics.m_tagBornAwardItemData.nTwo_Coin               = int.Parse(m_lstFileData[57].ToString());   //---nTwo_Coin
            GlobalStatistics.m_tagBornAwardItemData.nFour_Coin              = int.Parse(m_lstFileData[58].ToString());   //---nFour_Coin
            GlobalStatistics.m_tagBornAwardItemData.nSix_Coin               = int.Parse(m_lstFileData[59].ToString());   //---nSix_Coin
            GlobalStatistics.m_tagBornAwardItemData.nTwelve_Coin            = int.Parse(m_lstFileData[60].ToString());   //---nTwelve_Coin
            GlobalStatistics.m_tagBornAwardItemData.nTwenty_Coin_Box        = int.Parse(m_lstFileData[61].ToString());   //---nTwenty_Coin_Box
            GlobalStatistics.m_tagBornAwardItemData.nThirty_Coin_Box        = int.Parse(m_lstFileData[62].ToString());   //---nThirty_Coin_Box
            GlobalStatistics.m_tagBornAwardItemData.nBonus                  = int.Parse(m_lstFileData[63].ToString());   //---nBonus
            GlobalStatistics.m_tagBornAwardItemData.nBonus50                = int.Parse(m_lstFileData[64].ToString());   //---nBonus50
            GlobalStatistics.m_tagBornAwardItemData.nBonus100               = int.Parse(m_lstFileData[65].ToString());   //---nBonus100
            // Assigns one base-class field from another. It sits after slots 0 to 65, so it runs
            // only if every one of those parses; a parse failure above leaves it undone.
            m_objLoadTarget = m_objLoadSource;
            // bool.Parse accepts "True" or "False" in any letter case, which covers what
            // bool.ToString wrote. Text such as "1", "0" or an empty slot throws FormatException.
            GlobalStatistics.m_tagExchangeCoinItemData.bStrawberry          = bool.Parse(m_lstFileData[66].ToString());  //---bStrawberry
            GlobalStatistics.m_tagExchangeCoinItemData.bFootball            = bool.Parse(m_lstFileData[67].ToString());  //---bFootball
            GlobalStatistics.m_tagExchangeCoinItemData.bJiong               = bool.Parse(m_lstFileData[68].ToString());  //---bJiong
            GlobalStatistics.m_tagExchangeCoinItemData.bFivePointedStar     = bool.Parse(m_lstFileData[69].ToString());  //---bFivePointedStar
            GlobalStatistics.m_tagExchangeCoinItemData.bSunflower           = bool.Parse(m_lstFileData[70].ToString());  //---bSunflower
            GlobalStatistics.m_tagExchangeCoinItemData.bSkeleton            = bool.Parse(m_lstFileData[71].ToString());  //---bSkeleton
            GlobalStatistics.m_tagExchangeCoinItemData.bLove                = bool.Parse(m_lstFileData[72].ToString());  //---bLove
            GlobalStatistics.m_tagExchangeCoinItemData.bSun                 = bool.Parse(m_lstFileData[73].ToString());  //---bSun
            GlobalStatistics.m_tagExchangeCoinItemData.bClover              = bool.Parse(m_lstFileData[74].ToString());  //---bClover
            // The five levels come back as ints in the coin order of slots 19 to 23. No range is
            // checked, so any integer text is accepted.
            GlobalStatistics.m_tagIntensifyItemData.nLightning_Coin_Lv      = int.Parse(m_lstFileData[75].ToString());   //---nLightning_Coin_Lv
            GlobalStatistics.m_tagIntensifyItemData.nVenom_Coin_Lv          = int.Parse(m_lstFileData[76].ToString());   //---nVenom_Coin_Lv
            GlobalStatistics.m_tagIntensifyItemData.nFire_Coin_Lv           = int.Parse(m_lstFileData[77].ToString());   //---nFire_Coin_Lv
            GlobalStatistics.m_tagIntensifyItemData.nDeath_Coin_Lv          = int.Parse(m_lstFileData[78].ToString());   //---nDeath_Coin_Lv
            GlobalStatistics.m_tagIntensifyItemData.nDouble_Coin_Lv         = int.Parse(m_lstFileData[79].ToString());   //---nDouble_Coin_Lv
            // Only positions 0 to 2 of m_tagSummonNPCData are restored, so it must have at least
            // three elements or the assignment throws.
            GlobalStatistics.m_tagSummonNPCData[0]                          = bool.Parse(m_lstFileData[80].ToString());  //---nDonggeSi
            GlobalStatistics.m_tagSummonNPCData[1]                          = bool.Parse(m_lstFileData[81].ToString());  //---nBaiZhouNa
            GlobalStatistics.m_tagSummonNPCData[2]                          = bool.Parse(m_lstFileData[82].ToString());  //---nBaiAnBuSi
            // The integer is cast straight to CoinItemType. C# allows any int in that cast, so a
            // number matching no declared member is kept as it is rather than rejected.
            GlobalStatistics.m_eActiveCoinItemType                          = (GlobalStatistics.CoinItemType)int.Parse(m_lstFileData[83].ToString());   //---目前使用雷電金幣模式
            // These counts are read in the same green, blue, red order they were written. Swapping
            // two lines here without swapping them in DataToString would exchange the two colors'
            // counts on every load.
            GlobalStatistics.m_tagGetAwardItemData.nAnanas_Green            = int.Parse(m_lstFileData[84].ToString());  //---菠萝綠
            GlobalStatistics.m_tagGetAwardItemData.nAnanas_Blue             = int.Parse(m_lstFileData[85].ToString());  //---菠萝藍
            GlobalStatistics.m_tagGetAwardItemData.nAnanas_Red              = int.Parse(m_lstFileData[86].ToString());  //---菠萝紅
            GlobalStatistics.m_tagGetAwardItemData.nJasmine_Green           = int.Parse(m_lstFileData[87].ToString());  //---茉莉綠
            GlobalStatistics.m_tagGetAwardItemData.nJasmine_Blue            = int.Parse(m_lstFileData[88].ToString());  //---茉莉藍
            GlobalStatistics.m_tagGetAwardItemData.nJasmine_Red             = int.Parse(m_lstFileData[89].ToString());  //---茉莉紅
            GlobalStatistics.m_tagGetAwardItemData.nCactus_Green            = int.Parse(m_lstFileData[90].ToString());  //---仙人掌綠
            GlobalStatistics.m_tagGetAwardItemData.nCactus_Blue             = int.Parse(m_lstFileData[91].ToString());  //---仙人掌藍
            GlobalStatistics.m_tagGetAwardItemData.nCactus_Red              = int.Parse(m_lstFileData[92].ToString());  //---仙人掌紅
            // The born counts for the same three kinds follow at the +9 offset and end at slot
            // 101, the last index the list must contain.
            GlobalStatistics.m_tagBornAwardItemData.nAnanas_Green           = int.Parse(m_lstFileData[93].ToString());  //---菠萝綠
            GlobalStatistics.m_tagBornAwardItemData.nAnanas_Blue            = int.Parse(m_lstFileData[94].ToString());  //---菠萝藍
            GlobalStatistics.m_tagBornAwardItemData.nAnanas_Red             = int.Parse(m_lstFileData[95].ToString());  //---菠萝紅
            GlobalStatistics.m_tagBornAwardItemData.nJasmine_Green          = int.Parse(m_lstFileData[96].ToString());  //---茉莉綠
            GlobalStatistics.m_tagBornAwardItemData.nJasmine_Blue           = int.Parse(m_lstFileData[97].ToString());  //---茉莉藍
            GlobalStatistics.m_tagBornAwardItemData.nJasmine_Red            = int.Parse(m_lstFileData[98].ToString());  //---茉莉紅
            GlobalStatistics.m_tagBornAwardItemData.nCactus_Green           = int.Parse(m_lstFileData[99].ToString());  //---仙人掌綠
            GlobalStatistics.m_tagBornAwardItemData.nCactus_Blue            = int.Parse(m_lstFileData[100].ToString());  //---仙人掌藍
            GlobalStatistics.m_tagBornAwardItemData.nCactus_Red             = int.Parse(m_lstFileData[101].ToString());  //---仙人掌紅
        }
    }
}
