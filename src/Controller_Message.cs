/*
 * Each call replaces the label text of one message sprite and restarts its animation. Start must
 * have run first, since both methods use the sprites it finds.
 */
using UnityEngine;

/// <summary>
/// Shows short toast messages through the mid and lower message sprites found at Start.
/// </summary>
public class Controller_Message : MonoBehaviour {
	
	GameObject midMessage;
	GameObject lowerMessage;
	
	void Start () {
		midMessage		= GameObject.Find("UI Root/MessageCentre/Sprite_MidMessage");
		lowerMessage	= GameObject.Find("UI Root/MessageCentre/Sprite_LowerMessage");
	}
	
	void Update () {
	
	}
	public void ShowMidMessage(string mesg)
	{
		// Stopping first lets a new message restart its animation even while an earlier one is
		// still playing.
		midMessage					.animation.Stop();
		midMessage.transform.FindChild("message").transform.GetComponent<UILabel>().text = mesg;
		midMessage					.animation.Play("showMidMessage");
	}
	
	
	
	public void ShowLowerMessage(string mesg)
	{
		lowerMessage				.animation.Stop();
		lowerMessage.transform.FindChild("message").transform.GetComponent<UILabel>().text = mesg;
		lowerMessage				.animation.Play("showLowerMessage");
	}
}
