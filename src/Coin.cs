/*
 * Holds the state of one pushed coin or prize item: its item type, whether it can hit an NPC, and
 * an optional magic effect set from outside. Each frame it destroys itself once it falls below y
 * -2. Only a Base_Coin being destroyed updates the destroyed-coin statistic and the pool points.
 * The texture is drawn on ShowObj, which falls back to this object.
 */
using UnityEngine;

public class Coin : MonoBehaviour 
{
	public GameObject ShowObj;
	
	// 道具类型
	public enum  ItemType
	{  
		/// <summary>
		/// Later members count up from 0 in declaration order. Lightning_Coin is 28 and
		/// LuckPool_100 is 41, so inserting a member renumbers every member after it.
		/// </summary>
		Base_Coin = 0,
		// 宝石类  3
		Jewel_Green,
		Jewel_Bule,
		Jewel_Red,
		
		// 兔子耳朵 3
		Rabbit_Ear_Green,
		Rabbit_Ear_Bule,
		Rabbit_Ear_Red,
		
		// 眼镜 3
		Glasses_Green,
		Glasses_Bule,
		Glasses_Red,
		
		// 乌归壳 3
		Tortoise_Shell_Green,
		Tortoise_Shell_Bule,
		Tortoise_Shell_Red,
		
		// 桃子
		Peach_Green,
		Peach_Blue,
		Peach_Red,
		
		// 皇冠
		Crown_Green,
		Crown_Blue,
		Crown_Red,
		
		// 菠萝
		Ananas_Green,
		Ananas_Blue,
		Ananas_Red,
		
		// 茉莉花
		Jasmine_Green,
		Jasmine_Blue,
		Jasmine_Red,
		
		// 仙人掌
		Cactus_Green,
		Cactus_Blue,
		Cactus_Red,
		
		// 魔法
		// 闪电币 1
		Lightning_Coin,
		// 毒毒币 1
		Venom_Coin,
		// 火焰币
		Fire_Coin,
		// 死亡币
		Death_Coin,
		
		// 双币 1
		Double_Coin,
		
		// 币组
		// 2个币
		Two_Coin,
		// 4个币
		Four_Coin,
		// 6个币
		Six_Coin,
		// 12个币
		Twelve_Coin,
		
		// 币箱 1
		Twenty_Coin_Box,
		// 币箱 2
		Thirty_Coin_Box,
		
		// 奖励包
		Bonus,
		
		// 礼包
		LuckPool_50,
		LuckPool_100
			
	}	
	
	// 魔法特效配置表
	public enum MagicEffect
	{
		// 基本效果
		BaseEffect = 0,
		// 闪电
		Lightning,
		// 剧毒
		Venom,
		// 火焰
		Fire,
		// 死亡之力
		DeathPower,
		// 两倍爆炸
		DoubleCoin,
		None				
	}
	
	public struct MagiceHurtData
	{
		public MagicEffect	eEffect;
		public float		fMagicHurt;
		public int			nData;
	}
	
	public ItemType m_eItemType = ItemType.Base_Coin;
	public bool m_bIsHitNpc = true;
	/// <summary>
	/// Starts at None, which is value 6 after the effects.
	/// </summary>
	private MagicEffect m_eAddtionEffect = MagicEffect.None;
	
	public void SetMagicEffect( MagicEffect Effect)
	{
		m_eAddtionEffect = Effect;
	}
	
	public MagicEffect GetCoinMagicEffect()
	{
		return m_eAddtionEffect;
	}
	
	void Start ()
	{
		if( ShowObj == null )
		{
			ShowObj = this.gameObject;	
		}
	}
	
	void Update () 
	{
		if( this.transform.position.y < -2.0f )
		{
			DestroyCoin();		
		}
	}
	
	public void DestroyCoin() 
	{
		// 更新DestoryCoin统计
		Destroy( gameObject );
		
		if( m_eItemType == Coin.ItemType.Base_Coin )
		{
			GlobalStatistics.m_tagStatisticsData.nDestoryCoins++;
			// 更新练习池
			GlobalClass.UpdateAddPoolPoint( 1 );
		}
	}
	
	// 设置贴图
	public void SetMainTexture( Texture Tex )
	{
		// Repeats the Start fallback because this can be called before Start has run.
		if( ShowObj == null )
		{
			ShowObj = this.gameObject;	
		}
		ShowObj.renderer.material.mainTexture = Tex;
	}
	
	// 设置类型
	public void SetType( ItemType eType )
	{
		m_eItemType = eType;	
	}
	
	/// <summary>
	/// Hides object.GetType. A call through a Coin-typed reference returns the item type, not the
	/// runtime Type.
	/// </summary>
	public ItemType GetType()
	{
		return m_eItemType;	
	}
	
	public void SetHitNpc( bool bHit )
	{
		m_bIsHitNpc = bHit;	
	}	
	
	public bool IsHitNpc()
	{
		return m_bIsHitNpc;	
	}
}
