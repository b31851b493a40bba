/*
 * Slide-in banner with frame animation. PlayAnim shows the first frame, plays the sound, starts
 * the child and enters MOVE_IN, after which Update runs a state machine. MOVE_IN slides the object
 * to x = 0, WAITING cycles the named frames, and MOVE_OUT slides it off to plus or minus
 * MOVE_MAX_X before going to SLEEP. Frame names are supplied through SetAnimationNameCount and
 * SetAnimationName after Start has created the name array. SetCurState passes each state change on
 * to the child, so parent and child move together.
 */
using UnityEngine;

public class UIAnimation : MonoBehaviour
{
    private const float M = 1000f;


    private const float MOVE_MAX_X = 700f;

    /// <summary>
    /// Size of the name array created in Start; SetAnimationName indices and the frame count must
    /// stay within it.
    /// </summary>
    public int MAX_ANIM_CLIP = 5;//播放动画最大纹理个数

    public enum MoveType //移动类型
    {
        LeftIn,
        RightIn,
    }

    //动画状态
	public enum AnimState
    {
        SLEEP,      //睡眠
        MOVE_IN,    //进入
        WAITING,    //动画播放(类似动画)
        SLEEP_MOVE_OUT,    //移出等待
        MOVE_OUT,   //移出
    };

    public MoveType m_nMoveType; //左移还是右移


    public UIAnimation m_clsChildAnim; //子动画类

    public AudioSource m_AudioClip; //动画是否播放音效

    public UISprite m_AnimSprite; //播放动画的图片 


 
    private string m_strClipName;

	private float m_nRoundCount = 0;

    private string[] AnimName;              //动画图片列表
    private int m_nMaxCount = 0;            //总共的动画图片个数
    private int m_nCurCount = 0;            //当前的动画图片位置

    /// <summary>
    /// Number of full passes through the frames before a parent starts moving out.
    /// </summary>
    private float m_nMaxRoundCount = 1f;     //动画最大的播放次数
    
    private float m_fMoveSpeed = 2000f;     //动画移动速度
    private float m_fDeltaTime = 0.1f;      //每次切换的时间间隔

    private float m_fOldTime; //上一次的时间，用于切换动画图片



 
    private AnimState m_nAnimState; //当前动画状态

    public void SetMaxRoundCount(int MaxRoundCount)
    {
        m_nMaxRoundCount = MaxRoundCount;
    }

    // Use this for initialization					
    void Start()
    {
        if (m_AudioClip)
        {
            GlobalClass.UpdateSoundVolume(m_AudioClip);
        }

        if (m_AnimSprite == null)
        {
            m_AnimSprite = GetComponent<UISprite>();
            if (!m_AnimSprite)
            {
                Debug.LogError("m_AnimSprite 为空无法播放动画!");
            }
        }

        AnimName = new string[MAX_ANIM_CLIP];
    }


    //设置图片名字列表
    public void SetAnimationNameCount(int nMaxCount)
    {
        // Resets the frame position and blanks every name, so names from an earlier clip are
        // cleared before new ones are set.
        m_nMaxCount = nMaxCount;
        m_nCurCount = 0;
        for (int i = 0; i < MAX_ANIM_CLIP; i++)
        {
            AnimName[i] = "";
        }
    }




     //设置当前动画类型
    public void SetCurState(AnimState nAnimState)
    {
        m_nAnimState = nAnimState;
        if (m_clsChildAnim)
        {
            m_clsChildAnim.SetCurState(m_nAnimState);
        }
    }
    //获得当前动画类型
    public AnimState GetCurState()
    {
        return m_nAnimState;
    }
    //设置动画名字
    public void SetAnimationName(int nIndex, string name)
    {
        AnimName[nIndex] = name;
    }
	
    private static float TimeConter=0;
	
	// Update is called once per frame
	void Update () {

        switch (m_nAnimState)
        {
            case AnimState.SLEEP:
                {

                } break;
            case AnimState.MOVE_IN: //移动进来
                {
                    if (m_nMoveType == MoveType.LeftIn)
                    {

                        // LeftIn enters from the left, moving right in world x at 2000 units per
                        // second; on the first frame past 0 the object is snapped to 0 and the
                        // frame timer restarts.
                        gameObject.transform.position = new Vector3(transform.position.x + m_fMoveSpeed * Time.deltaTime,
                        transform.position.y, transform.position.z);

           if (transform.position.x > 0 )
                        {
							   gameObject.transform.position = new Vector3( 0, transform.position.y, transform.position.z);

                            m_nAnimState = AnimState.WAITING;
                            m_fOldTime = 0;
                        }
                    }
                    else if (m_nMoveType == MoveType.RightIn)
                    {

                        gameObject.transform.position = new Vector3(transform.position.x - m_fMoveSpeed * Time.deltaTime,
                       transform.position.y, transform.position.z);

                        if (transform.position.x < 0)
                        {
						
							gameObject.transform.position = new Vector3( 0, transform.position.y, transform.position.z);
							
                            m_nAnimState = AnimState.WAITING;
                            m_fOldTime = 0;
							TimeConter = 0;
						
                        }
						
                    }
                } break;
            case AnimState.WAITING: //等待动画播放
                {
                    m_fOldTime = m_fOldTime + Time.deltaTime;
					TimeConter = TimeConter + Time.deltaTime;
				

                    // Frames advance every 0.1 s. Subtracting the interval instead of zeroing the
                    // timer keeps the leftover, so a frame reached at 0.13 s starts the next
                    // interval at 0.03 s. With no frame count set, the sprite is left unchanged.
                    if (m_nMaxCount > 0 && m_fOldTime > m_fDeltaTime)
                    {
                        m_fOldTime = m_fOldTime - m_fDeltaTime;
                        if (m_AnimSprite)
                        {
                            m_AnimSprite.spriteName = AnimName[m_nCurCount];
                            m_AnimSprite.MakePixelPerfect();
                        }

                        m_nCurCount++;

                        if (m_nCurCount >= m_nMaxCount)
                        {
                            m_nCurCount = 0;
                            m_nRoundCount++;

                            //循环次数够了
                            if (m_nRoundCount >= m_nMaxRoundCount)
                            {
						            m_nRoundCount = 0;


                                //如果是父控制关闭
                                if (m_clsChildAnim)
                                {

                                    // Only an object with a child ends the wait on its own: it
                                    // moves itself and its child out and sends OnMoveOut to its
                                    // parents. An object without a child keeps cycling until its
                                    // parent's SetCurState moves it.
                                    SetCurState(AnimState.MOVE_OUT);

                                    SendMessageUpwards("OnMoveOut");
                                }
                            }
                        }
                    }

                } break;
            // Like SLEEP, this state leaves the object where it is.
            case AnimState.SLEEP_MOVE_OUT:
                { } break;
            case AnimState.MOVE_OUT: //滑出
                {
                     
                    if (m_nMoveType == MoveType.LeftIn)
                    {
                        gameObject.transform.position = new Vector3(transform.position.x -  m_fMoveSpeed *  Time.deltaTime,
                            transform.position.y, transform.position.z);

					  // LeftIn exits left and stops at -MOVE_MAX_X, RightIn exits right and stops at
					  // MOVE_MAX_X. At 2000 units per second that takes about 0.35 s from centre.
					  if (transform.position.x < -MOVE_MAX_X) {		
								
							gameObject.transform.position = new Vector3( -MOVE_MAX_X, transform.position.y, transform.position.z );
							
                            SetCurState(AnimState.SLEEP);
							
						}	
                    }
                    else if (m_nMoveType == MoveType.RightIn)
                    {
                        gameObject.transform.position = new Vector3(transform.position.x + m_fMoveSpeed * Time.deltaTime,
                        transform.position.y, transform.position.z);

                        if (transform.position.x > MOVE_MAX_X)
                        {
							
							gameObject.transform.position = new Vector3( MOVE_MAX_X , transform.position.y, transform.position.z );
							
                            SetCurState(AnimState.SLEEP);
                        }
                    }


                } break;

        }

	}
	
    //播放动画
    public void PlayAnim()
    {
        // Shows frame 0 at once. The cycle in WAITING continues from the current frame index,
        // which SetAnimationNameCount resets to 0.
        if (m_AnimSprite)
        {
            m_AnimSprite.spriteName = AnimName[0];
            m_AnimSprite.MakePixelPerfect();
        }

        // Set before the child is started; the child's own PlayAnim then sets MOVE_IN on it again.
        SetCurState(AnimState.MOVE_IN);

        //播放子动画
        if (m_clsChildAnim)
        {
            m_clsChildAnim.PlayAnim();
        }

        if (m_AudioClip)
        {
            m_AudioClip.Play();
        }
    }
	

}
