/*
 * Shows or hides Dot whenever a CallDot message arrives; it starts hidden and unsubscribes when
 * destroyed.
 */
using UnityEngine;
using Cmd;

public class MainCallDot : MonoBehaviour
{
	
	public GameObject Dot;
	
	void Awake()
	{
		Messenger.AddListener<bool>(MessengerEventDef.CallDot,ChangeDot,true,8);
		Dot.SetActive (false);
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener<bool>(MessengerEventDef.CallDot,ChangeDot);
	}
	
	void ChangeDot(bool enable)
	{
		Dot.SetActive (enable);
	}
	
	void Update ()
	{
	}
}
