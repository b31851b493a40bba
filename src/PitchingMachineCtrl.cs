/*
 * Swings the launcher left and right about the vertical axis while debug mode is off. F1 toggles
 * debug mode; turning it on snaps the launcher to a fixed pose, and W, A, S and D then slide it in
 * world space instead. The UserGuide scene blocks all of this.
 */
using UnityEngine;

public class PitchingMachineCtrl : MonoBehaviour
{
	public bool m_bMoveDown;

	public int speed = 10;
	float AngleSpeed;
	const float ROTATE_ANGLE = 20f;
	float DeltaAngle;
	public bool m_bIsMoving = true;

	//旋转速度
	private float m_fRotSpeed = 50F;
	//移动速度
	private float m_fMoveSpeed = 0.2f;

	void Start()
	{
	}

	void Update()
	{
		if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.UserGuide)
		{
			//新手引导时不可激活调试按钮
			return;
		}

		if (Input.GetKeyDown(KeyCode.F1))
		{
			//直接切换开关状态
			GlobalClass.g_bShowDebugInfo = !GlobalClass.g_bShowDebugInfo;

			if (GlobalClass.g_bShowDebugInfo)
			{
				transform.position = new Vector3(0f, 1.245053f, -2.145015f);
				transform.rotation = Quaternion.Euler(0, 0, 0);
				renderer.enabled = true;
			}
		}

		if (!GlobalClass.g_bShowDebugInfo)
		{
			//开关关闭则循环来回转动
			m_bIsMoving = RotateLeftAndRight(m_bMoveDown);
			// Once the sweep passes 20 degrees on either side the direction flips, but DeltaAngle
			// keeps its running total, so the next sweep runs back through zero to the opposite
			// limit.
			if (!m_bIsMoving)
			{
				//如果没有在动了，则改变动的方向
				m_bIsMoving = true;
				m_bMoveDown = !m_bMoveDown;
			}
		}
		else
		{
			if (Input.GetKey(KeyCode.A))
			{
				//A键  左移
				transform.Translate(-1f * m_fMoveSpeed * Time.deltaTime, 0f, 0f, Space.World);
			}
			else if (Input.GetKey(KeyCode.D))
			{
				//D键 右移
				transform.Translate(1f * m_fMoveSpeed * Time.deltaTime, 0f, 0f, Space.World);
			}
			else if (Input.GetKey(KeyCode.W)) 
			{
				//W键 上移
				transform.Translate(0f, 0f, 1f * m_fMoveSpeed * Time.deltaTime, Space.World);
			}
			else if (Input.GetKey(KeyCode.S))
			{
				//S键 下移
				transform.Translate(0f, 0f, -1f * m_fMoveSpeed * Time.deltaTime, Space.World);
			}
		}
	}

	/// <summary>
	/// 左右振动
	/// </summary>
	/// <param name="bClockwise">是否顺时针转动</param>
	bool RotateLeftAndRight(bool bClockwise)
	{
		// The step applied here was computed on the previous frame, so the very first frame
		// rotates by zero and each reversal lags one frame.
		transform.Rotate(Vector3.up * AngleSpeed);
		DeltaAngle += AngleSpeed;
		
		if (bClockwise)
		{
			AngleSpeed = Time.deltaTime * speed;
			//旋转到指定角度
			if (DeltaAngle >= ROTATE_ANGLE)
			{
				m_bIsMoving = false;
			}
		}
		else
		{
			AngleSpeed = -Time.deltaTime * speed;
			//旋转到指定角度
			if (DeltaAngle <= -ROTATE_ANGLE)
			{
				m_bIsMoving = false;
			}
		}

		return m_bIsMoving;
	}
}
