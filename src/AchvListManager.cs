/*
 * Fills a fixed set of logo-button slots from the achievement data according to a filter. All maps
 * slot i to achievement i. Finished and Unfinished walk the data with FindAchievement, pack each
 * match into the next free slot, and blank the leftover slots with an empty logo name. ShowData
 * reads the slot array that Start collects.
 */
using UnityEngine;

public class AchvListManager : BaseMenu
{
	/// <summary>
	/// 显示成就表的过滤器
	/// All：显示全部
	/// Finished：只显示已完成的成就
	/// Unfinished：只显示未完成的成就
	/// </summary>
	public enum ItemShowFilter
	{
		All,
		Finished,
		Unfinished,
	}

	AchievementLogoButton[]	m_lstAchievementLogoButton;

	// Use this for initialization
	void Start ()
	{
		// The slots come back in hierarchy order, and that order decides which slot shows which
		// achievement.
		m_lstAchievementLogoButton = gameObject.GetComponentsInChildren<AchievementLogoButton>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	protected override void OnShow()
	{
		base.OnShow();

		ShowData(ItemShowFilter.All);
	}

	/// <summary>
	/// 把满足过滤条件的成就数据插入到表里
	/// </summary>
	public void ShowData(ItemShowFilter eType)
	{
		int nCurFindIndex = -1;	//开始时无找到
		//成就表总数量
		int	nAchvCount = m_lstAchievementLogoButton.Length;

		switch (eType)
		{
		case ItemShowFilter.All:
			// The slot count drives this loop, so there must be no more slots than achievement
			// entries; entries past the slot count are not shown.
			for (int i = 0; i < nAchvCount; ++i)
			{
				//找到下一个成就
				m_lstAchievementLogoButton[i].SetData(i, 
					AchievementDataFile.GetData()[i].eState,
					AchievementDataFile.GetIconName(i));
			}
			break;
		case ItemShowFilter.Finished:
			int	nAchievementIndex1 = 0; //开始查找的下标
			for (int j = 0; j < nAchvCount; ++j)
			{
				// With matches at 3 and 7, slots 0 and 1 get 3 and 7 and every later slot is blanked.
				if (nAchievementIndex1 < AchievementDataFile.MAX_ACHIEVEMENT_COUNT)
				{
					//如果没有达到成就管理的未尾，
					if (FindAchievement(nAchievementIndex1, AchievementDataFile.AchievementState.Finished, out nCurFindIndex))
					{
						//找到下一个成就
						m_lstAchievementLogoButton[j].SetData(nCurFindIndex, 
							AchievementDataFile.GetData()[nCurFindIndex].eState,
							AchievementDataFile.GetIconName(nCurFindIndex));

						//更新起始下标
						nAchievementIndex1 = nCurFindIndex + 1;
					}
					else
					{
						//没找到下一个成就，则填充空表项
						m_lstAchievementLogoButton[j].SetData(j, 
							AchievementDataFile.AchievementState.Unfinished,
							string.Empty);
					}
				}
				else
				{
					//已经查完了一圈，仍然没找到下一个相应条件的成就
					m_lstAchievementLogoButton[j].SetData(j, 
						AchievementDataFile.AchievementState.Unfinished,
						string.Empty);
				}
			}
			break;
		case ItemShowFilter.Unfinished:
			int	nAchievementIndex2 = 0; //开始查找的下标
			for (int j = 0; j < nAchvCount; ++j)
			{
				// The search resumes just past the previous match, so each achievement fills at
				// most one slot and matches keep their data order.
				if (nAchievementIndex2 < AchievementDataFile.MAX_ACHIEVEMENT_COUNT)
				{
					//如果没有达到成就管理的未尾，
					if (FindAchievement(nAchievementIndex2, AchievementDataFile.AchievementState.Unfinished, out nCurFindIndex))
					{
						//找到下一个成就
						m_lstAchievementLogoButton[j].SetData(nCurFindIndex, 
							AchievementDataFile.GetData()[nCurFindIndex].eState,
							AchievementDataFile.GetIconName(nCurFindIndex));

						//更新起始下标
						nAchievementIndex2 = nCurFindIndex + 1;
					}
					else
					{
						//没找到下一个成就，则填充空表项
						m_lstAchievementLogoButton[j].SetData(j, 
							AchievementDataFile.AchievementState.Unfinished,
							string.Empty);
					}
				}
				else
				{
					//已经查完了一圈，仍然没找到下一个相应条件的成就
					m_lstAchievementLogoButton[j].SetData(j, 
						AchievementDataFile.AchievementState.Finished,
						string.Empty);
				}
			}
			break;
		}
	}

	/// <summary>
	/// 寻找满足条件的成就
	/// </summary>
	public bool FindAchievement(int nBegin, AchievementDataFile.AchievementState eState,out int nAchievementIndex)
	{
		// The out value stays -1 whenever no match is found, so callers must check the returned
		// bool before using it.
		nAchievementIndex = -1;
		
		//如果开始下标超过表尾，则查找失败
		if (nBegin >= AchievementDataFile.MAX_ACHIEVEMENT_COUNT)
		{
			return false;
		}
		
		// Linear scan from nBegin onward; e.g. with nBegin 4 and matches at 3 and 7, it returns
		// true with index 7.
		for (int i = nBegin; i < AchievementDataFile.MAX_ACHIEVEMENT_COUNT; ++i)
		{
			if (AchievementDataFile.GetData()[i].eState == eState)
			{
				//更新找到的下标
				nAchievementIndex = i;
				//找到了一个满足条件的成就
				return true;
			}
		}
		
		//没找成功
		return false;
	}
}
