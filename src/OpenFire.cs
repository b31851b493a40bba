using UnityEngine;

public class OpenFire : MonoBehaviour
{
	const int MAX_BULLET_TYPE = 10;

	public Transform FirePoint;
	public float m_fSpeed = 2f; 
	public Rigidbody[] Bullet = new Rigidbody[MAX_BULLET_TYPE];
	float m_fLimitTime = 0.1f, m_fOldTime;
	AudioEffect m_AudioClip;

	int		m_NActiveBullet = 0; // 0 为初始化的状态	
	
	int		m_nMagicBulletNumber = 0;//释放完魔法后会变为 Coin.MagicEffect.None
	Coin.MagicEffect m_MagicBulletState = Coin.MagicEffect.None;//默认的情况下不会释放魔法

	ItemEventControler m_clsItemEventControler;	//道具效果控制器

	GameObject	m_objItemsRoot;	//投币机投出的物品在的Obj设备，用于对象的组织和管理

	NPCPuppetFactroy m_clsNPCPuppetFactroy;

	// Use this for initialization
	void Start ()
	{
		if (!m_AudioClip)
		{
			m_AudioClip = GameObject.Find("3DSound/Machine/OpenFire").GetComponent<AudioEffect>();
		}

		// The starting bullet type comes from the global active coin item and is clamped into the
		// range 0 to 9.
		SetActiveBullet((int)GlobalStatistics.m_eActiveCoinItemType);

		//查找道具特效管理器
		m_clsItemEventControler = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ItemEventControler").GetComponent<ItemEventControler>();

		//道具投掷的目的设备
		m_objItemsRoot = GameObject.Find("ItemsRoot");

		if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1)
		{
			//通知NPC插入池
			m_clsNPCPuppetFactroy = GameObject.Find("CollisionModles/NPCTimerEvent").GetComponent<NPCPuppetFactroy>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			SetActiveBullet(m_NActiveBullet + 1);

			Debug.Log("m_NActiveBullet:" + m_NActiveBullet);
		}
	}

	/// <summary>
	/// Out-of-range indices are clamped rather than rejected. Repeated
	/// presses of key 0 stop at 9.
	/// </summary>
	public void SetActiveBullet(int nIndex)
	{
		//处理越界
		if (nIndex < 0)
		{
			//边界 0
			m_NActiveBullet = 0;
		}
		else if (nIndex >= MAX_BULLET_TYPE)
		{
			//边界 MAX_BULLET_TYPE - 1
			m_NActiveBullet = MAX_BULLET_TYPE - 1;
		}
		else
		{
			m_NActiveBullet = nIndex;
		}
	}

	public int Fire()
	{
		//发射一个，发射数+1
		AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.FireCoin1000].nCurCount ++;

		AudioEffect audioclip = (AudioEffect)Object.Instantiate(m_AudioClip, transform.position, 
			transform.rotation);
		audioclip.transform.parent = gameObject.transform;
		audioclip.PlaySound();
		
		// The element of Bullet at the active index must be assigned in the inspector, since that
		// prefab is instantiated here.
		Rigidbody clone = (Rigidbody)Instantiate (Bullet[m_NActiveBullet], FirePoint.position, FirePoint.rotation);
		clone.transform.parent = m_objItemsRoot.transform;

		//赋予初速度
		clone.velocity = transform.TransformDirection(Vector3.forward * m_fSpeed);

		//修改当前发射的射弹的名称为方便管理
		//只需要知道所有的射弹都是支线程序投掷出去的,当在公共流程里面处理后,做相应处理
		//发射出去的子弹默认是魔法子弹//魔法子弹是全局的

		Coin	clsNewCoin = clone.GetComponent<Coin>();
		// Every shot starts as a plain coin with the base effect, and an active magic effect then
		// overrides it below.
		clsNewCoin.SetType(Coin.ItemType.Base_Coin);
		clsNewCoin.SetMagicEffect(Coin.MagicEffect.BaseEffect);

		clsNewCoin.SetHitNpc(false);
		clsNewCoin.name = "AICoin(Clone)";
		
		//如果是魔法子弹
		if(m_MagicBulletState != Coin.MagicEffect.None) //如果魔法不为空，则说明有魔法弹需要发射
		{
			// FireWithMagice returns None once the last magic shot is fired, and that ends magic
			// mode for the shots after it.
			m_MagicBulletState = FireWithMagice(clsNewCoin);
		}

		//向NPC插件射币
		if (m_clsNPCPuppetFactroy)
		{
			m_clsNPCPuppetFactroy.OnShootCoin(1);
		}

		return 0;
	}

	//调用该方法时，让该魔法子弹开始进行倒计时
	public void EnableMagicBullet(Coin.MagicEffect eEffect, int MaxBulletNunber)
	{
		//得到 当前发射的是什么魔法弹 
		m_MagicBulletState = eEffect;
		//当钱魔法弹可以发射几发
		m_nMagicBulletNumber = MaxBulletNunber;
	}


	//决定谁应该变为 Coin.MagicEffect.None
	//控制所有的射出去的子弹 在发射过程中的状态是什么
	//当所有的子弹已经发射完毕以后，目前的状态回应该变为 Coin.MagicEffect.None
	//当子弹发射完毕后 所有的子弹都是相应的属性 因为属性是 不可改变的 所以不用控制子弹状态的变化 那么变化的就只有目前这个全局状态
	//所以就是 背景和炮筒的状态

	//返回状态表示发射之后剩余的该魔法子弹的量多少
	Coin.MagicEffect FireWithMagice(Coin	clsFireCoin)
	{
		clsFireCoin.SetMagicEffect(m_MagicBulletState);

		//当前所发射的这发魔法炮弹为 ： m_MagicBulletState
		m_nMagicBulletNumber--;

		//得到当前发射一发魔法，减一，如果当前的魔法还有剩余能更新，自己	
		//通知道具效果管理器 当前发射一个魔法
		m_clsItemEventControler.OnMagiceBulletFire();

		// With 3 magic shots the third call brings the count to 0 and returns None, so exactly 3
		// coins get the effect.
		if(m_nMagicBulletNumber <= 0)//说明当前这种魔法子弹 已经发射了 当前MAX的个数
			return Coin.MagicEffect.None;

		return m_MagicBulletState;
	}
}
