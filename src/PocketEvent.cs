/*
 * Scores whatever enters this pocket's trigger. An object tagged Item is retagged so it is counted
 * once, and its Coin item type picks the reward. Base coins score one times the pocket's power,
 * doubled in DoubleCoin mode, and play an effect and a sound. Gem and prop items go to the event
 * board, special shells go to its item-effect controller, numbered coins add a fixed score, and
 * Bonus calls the push machine. Base-coin scores go to the main total in Game1 and to the
 * challenge total in the challenge scene.
 */
using UnityEngine;

public class PocketEvent : MonoBehaviour
{
	public enum PocketModle
	{
		None,
		DoubleCoin,		//双倍币
	}


	public string m_clsObjectName;
	public GameObject[]	m_lstGetCoinEffect = new GameObject[3];

	Transform	EffectBornPoint; //特效出生点
	GameEventBoard	m_clsGameEventBoard; //事件板

	/// <summary>
	/// A power of 2 is also what marks this pocket as the centre pocket in the statistics.
	/// </summary>
	public int			m_nPower = 1;		//代币应该获得的倍率
	PushMachine			m_clsPushMachine;	//推币机

	//进洞音效测试
	AudioEffect m_AudioClip;
	
	PocketModle	m_ePocketState;

	public void SetPocketState(PocketModle ePocketState)
	{
		m_ePocketState = ePocketState;
	}

	public PocketModle GetPocketState()
	{
		return m_ePocketState;
	}

	// Use this for initialization
	void Start ()
	{
		//1.查找事件板
		m_clsGameEventBoard = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/EventBoard").GetComponent<GameEventBoard>();
		//2.推币机
		m_clsPushMachine = GameObject.Find("CollisionModles/PushMachine").GetComponent<PushMachine>();

		//3.特效参数
		EffectBornPoint = gameObject.transform;

		//进洞的音效
		if (!m_AudioClip)
		{
			m_AudioClip = GameObject.Find("3DSound/Machine/PocketIn").GetComponent<AudioEffect>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.D))
		{
		}
	}

	void OnTriggerEnter(Collider collision)
	{
		// collision.rigidbody is read without a null check, so anything that enters the trigger
		// must have a rigidbody.
		if (collision.rigidbody.tag == "Item")
		{
			//设置tag防止二次计分，并且使监视器的侦测结果不受干扰
			collision.rigidbody.tag = "MyItem";

			// GetType here is Coin's own method returning its item type, since the result is
			// passed as a Coin.ItemType, not object.GetType.
			CaculateAward(collision.GetComponent<Coin>().GetType(), collision.gameObject);
		}
	}

	//根据当前的物品，生成相应的奖励
	//挑战模式所有种类的代币都算分，且不算魔法时间，分享奖励和神秘代币也是如此
	void CaculateAward(Coin.ItemType eAwardType, GameObject Obj)
	{
		//获得物品类型，为每种类型分配相应的逻辑

		//记录奖励物品
		if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1)
		{
			// Every award type is logged in Game1 before the switch, including types that have no
			// other effect.
			GlobalStatistics.AddAwardItem(eAwardType, false);
		}

		switch (eAwardType)
		{
		case Coin.ItemType.Base_Coin:
			//统计对象数据
			if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1)
			{
				GlobalStatistics.m_tagStatisticsData.nPlayerGetCoins ++;
			}

			int nPower = m_nPower;

			if (nPower == 2)
			{
				//统计对象数据
				if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1)
				{
					GlobalStatistics.m_tagStatisticsData.nPlayerGetCenterPocketCoins ++;
				}
			}

			// Doubling comes after the centre-pocket check, so a power-2 pocket in DoubleCoin mode
			// scores 4 and still counts as a centre-pocket coin.
			if (m_ePocketState == PocketModle.DoubleCoin)
			{
				//双倍币翻倍
				nPower *= 2;
			}

			//2.播放金币特效
			PlayEffect(nPower, EffectBornPoint.gameObject);
			
			//1.金币得分
			if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1)
			{
				//安照倍率计分
				GlobalClass.UpdateTotalScore(1 * nPower);
			}
			else if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.ChallengesGame)
			{
				//安照倍率计分
				ChallengeGame.UpdateChallengeTotalScore(1 * nPower);
			}

			//添加播放代币音效
			AudioEffect audioclip = (AudioEffect)Object.Instantiate(m_AudioClip, transform.position, 
			                              transform.rotation);
			//绑定下 方便管理
			audioclip.transform.parent = gameObject.transform;
			//销毁后会自动删除物体上绑定的这个管理音效得对象
			audioclip.PlaySound ();
			// Only base coins play the pocket sound; every other item scores or triggers without
			// one here.
			break;

		// Each gem, rabbit-ear, glasses, shell, peach and crown colour is passed unchanged to the
		// event board's EnableItemtEffect.
		case Coin.ItemType.Jewel_Green:
			//触发绿色宝石事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;
		
		case Coin.ItemType.Jewel_Bule:
			//触发蓝色宝石事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Jewel_Red:
			//触发红色宝石事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Rabbit_Ear_Green:
			//触发绿色兔耳事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Rabbit_Ear_Bule:
			//触发蓝色兔耳事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Rabbit_Ear_Red:
			//触发红色兔耳事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Glasses_Green:
			//触发绿色眼镜事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Glasses_Bule:
			//触发蓝色眼镜事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Glasses_Red:
			//触发红色眼镜事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Tortoise_Shell_Green:
			//触发绿色龟壳事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Tortoise_Shell_Bule:
			//触发蓝色龟壳事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Tortoise_Shell_Red:
			//触发红色龟壳事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		case Coin.ItemType.Peach_Green:
			//触发绿色蜜桃事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;
			
		case Coin.ItemType.Peach_Blue:
			//触发蓝色蜜桃事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;
			
		case Coin.ItemType.Peach_Red:
			//触发红色蜜桃事件
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;
		
		case Coin.ItemType.Crown_Green:
			//绿色王冠
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;
			
		case Coin.ItemType.Crown_Blue:
			//蓝色王冠
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;
			
		case Coin.ItemType.Crown_Red:
			//红色王冠
			m_clsGameEventBoard.EnableItemtEffect(eAwardType);
			break;

		// Lightning, venom and fire shells and Double_Coin go to the board's item-effect
		// controller instead of EnableItemtEffect.
		case Coin.ItemType.Lightning_Coin:
			//闪电炮弹
			//将当前特效加入到事件板里
			m_clsGameEventBoard.m_clsItemEventControler.AddItemEffect(eAwardType);
			break;
			
		case Coin.ItemType.Venom_Coin:
			//毒液炮弹
			//将当前特效加入到事件板里
			m_clsGameEventBoard.m_clsItemEventControler.AddItemEffect(eAwardType);
			break;
			
		case Coin.ItemType.Fire_Coin:
			//火焰炮弹
			//将当前特效加入到事件板里
			m_clsGameEventBoard.m_clsItemEventControler.AddItemEffect(eAwardType);
			break;

		// Unlike the other item cases, this one checks that the event board exists before using
		// it.
		case Coin.ItemType.Death_Coin:
			//死神炮弹
			if (m_clsGameEventBoard)
			{
				//将当前特效加入到事件板里
				m_clsGameEventBoard.m_clsItemEventControler.AddItemEffect(eAwardType);
			}
			break;
			
		case Coin.ItemType.Double_Coin:
			//添加双倍效果
			m_clsGameEventBoard.m_clsItemEventControler.AddItemEffect(eAwardType);
			break;
			
		// Fixed-value coins ignore pocket power and DoubleCoin mode; a Twelve_Coin scores 12 in
		// any pocket.
		case Coin.ItemType.Two_Coin:
			//直接加分
			UpdateFixedScore(2); 
			break;
			
		case Coin.ItemType.Four_Coin:
			//直接加分
			UpdateFixedScore(4); 
			break;
			
		case Coin.ItemType.Six_Coin:
			//直接加分
			UpdateFixedScore(6); 
			break;
			
		case Coin.ItemType.Twelve_Coin:
			//直接加分
			UpdateFixedScore(12);
			break;

		case Coin.ItemType.Twenty_Coin_Box:
			//直接加分
			UpdateFixedScore(20);
			break;

		case Coin.ItemType.Thirty_Coin_Box:
			//直接加分
			UpdateFixedScore(30);
			break;
			
		// A Bonus item adds no score itself; it only calls AddPushLeve on the push machine.
		case Coin.ItemType.Bonus:
			m_clsPushMachine.AddPushLeve();
			break;

		// The lucky-pool types reach the switch but do nothing beyond the Game1 award log.
		case Coin.ItemType.LuckPool_50:
			break;
			
		case Coin.ItemType.LuckPool_100:
			break;
		}
	}

	// A fixed-value coin scores the challenge in the challenge scene, the player's coins elsewhere.
	private void UpdateFixedScore(int nScore)
	{
		if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.ChallengesGame)
		{
			ChallengeGame.UpdateChallengeTotalScore(nScore);
		}
		else
		{
			GlobalClass.UpdateTotalScore(nScore);
		}
	}

	//NGUI播放金币特效
	private void PlayEffect(int nMultiple, GameObject Obj)	//当前特效的倍率
	{
		GameObject Effect = null;
		
		// Prefabs exist only for multipliers 1, 2 and 4. Any other power, e.g. 3, or 8 from a
		// power-4 pocket in DoubleCoin mode, still scores but shows no effect.
		switch(nMultiple)
		{
		case 1:
			Effect = (GameObject)Instantiate(m_lstGetCoinEffect[0], Obj.transform.position, Obj.transform.rotation);
			break;
		case 2:
			Effect = (GameObject)Instantiate(m_lstGetCoinEffect[1], Obj.transform.position, Obj.transform.rotation);
			break;
		case 4:
			Effect = (GameObject)Instantiate(m_lstGetCoinEffect[2], Obj.transform.position, Obj.transform.rotation);
			break;
		}
	}
}
