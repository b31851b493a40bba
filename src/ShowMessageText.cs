/*
 * Each ShowMessage call clones the ObjMsgText template at this object's position, parents it here,
 * sets its label text and makes it pixel perfect.
 */
using UnityEngine;

public class ShowMessageText : MonoBehaviour {
	
	public Transform ObjMsgText;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ShowMessage(string strText)
	{ 
		Transform _MsgText = (Transform)Object.Instantiate(ObjMsgText,gameObject.transform.position, gameObject.transform.rotation);
		#region // 应没什么影响才对。Transform ....
		UILabel _lb = _MsgText.GetComponent<UILabel>();
		_MsgText.transform.parent = transform;
		
		_lb.text = strText;
		_lb.MakePixelPerfect();
		#endregion
	}
}
