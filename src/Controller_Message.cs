using UnityEngine;

/// <summary>
/// Shows short toast messages through the lower message sprite found at Start.
/// </summary>
public class Controller_Message : MonoBehaviour {
	
	GameObject lowerMessage;
	
	void Start () {
		lowerMessage	= GameObject.Find("UI Root/MessageCentre/Sprite_LowerMessage");
	}
	
	void Update () {
	
	}
	public void ShowMidMessage(string mesg)
	{
	}
	
	
	
	public void ShowLowerMessage(string mesg)
	{
		// Stopping first restarts the animation when a new message arrives during a running one.
		lowerMessage				.animation.Stop();
		lowerMessage.transform.FindChild("message").transform.GetComponent<UILabel>().text = mesg;
		lowerMessage				.animation.Play("showLowerMessage");
	}
}
