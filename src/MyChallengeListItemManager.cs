/*
 * Fills the fixed set of row components under this grid from a challenge list reply. Rows are
 * grouped by state: all state 3 entries first, then state 2, then state 4, then every other state.
 * Within each group the reply's order is kept. Each pass hands fillEventList the next free row
 * index, and entries beyond the number of rows are dropped.
 */
using UnityEngine;

public class MyChallengeListItemManager : MonoBehaviour {

    private MyChallengeListItemEvent[] m_lstItemEventList;
    void Awake()
    {
        m_lstItemEventList = gameObject.GetComponentsInChildren<MyChallengeListItemEvent>();
    }
    void Start()
    {

    }

    /// <summary>
    /// Example with 3 rows and entry states [4, 3, 1, 2]: row 0 gets entry 1, row 1 gets entry 3,
    /// row 2 gets entry 0, and entry 2 is dropped because the rows ran out.
    /// </summary>
    public void updateData(tagAckQueryThisWeekRankList list)
    {
        int eventIndex = 0;
             
        for (int i = 0; i < list.RankList.Length; i++)
        {
            if (list.RankList[i].nChallengeState == 3)
            {
                eventIndex = fillEventList(eventIndex, i, list);
            }
        }

        for (int i = 0; i < list.RankList.Length; i++)
        {
            if (list.RankList[i].nChallengeState == 2)
            {
                eventIndex = fillEventList(eventIndex, i, list);
            }
        }

        for (int i = 0; i < list.RankList.Length; i++)
        {
            if (list.RankList[i].nChallengeState == 4)
            {
                eventIndex = fillEventList(eventIndex, i, list);
            }
        }
        for (int i = 0; i < list.RankList.Length; i++)
        {
            if (list.RankList[i].nChallengeState != 2 &&
                list.RankList[i].nChallengeState != 3 &&
                list.RankList[i].nChallengeState != 4)
            {
                eventIndex = fillEventList(eventIndex, i, list);
            }
        }
    }

    /// <summary>
    /// Copies one reply entry into row evenIndex, flags the row for redraw and returns the next row
    /// index. Once every row is used, it returns the index unchanged, so later entries are ignored.
    /// </summary>
    int fillEventList(int evenIndex, int ackIndex,tagAckQueryThisWeekRankList list)
    {
        if (evenIndex >= m_lstItemEventList.Length)
        {
            return evenIndex;
        }
        m_lstItemEventList[evenIndex].llChallengeID = list.RankList[ackIndex].llChallengeID;
        m_lstItemEventList[evenIndex].m_nRivalUserID = list.RankList[ackIndex].nUserID;
        m_lstItemEventList[evenIndex].m_nChallengeState = list.RankList[ackIndex].nChallengeState;
        m_lstItemEventList[evenIndex].m_strRivalNickName = NetComment.NetCharToString(list.RankList[ackIndex].szNickName);
        m_lstItemEventList[evenIndex].m_nMyKillNPCNum = list.RankList[ackIndex].nChallengeKillMonsters;
        m_lstItemEventList[evenIndex].m_nRivalKillNPCNum = list.RankList[ackIndex].nChallengeOpponentKillMonsters;
        m_lstItemEventList[evenIndex].m_bIsUpdate = true;

        evenIndex++;
        return evenIndex;
    }
    void Update()
    {

    }
}
