using UnityEngine;

/// <summary>
/// Reads the progress that the driving scenes save: "Achieve_N" is 1 for each achievement N earned, and
/// "totalLicence" holds the number of licences earned.
/// </summary>
public class Controller_AchieManager : MonoBehaviour {

	private const int TOTAL_ACHIEVEMENT = 16;

	/// <summary>
	/// Each Achieve_N of the achievement menu carries a Background overlay, removed once N is earned.
	/// </summary>
	public void OpenAchie()
	{
		Transform achieMenu = GameObject.Find("UI Root/Achievment").transform;
		for(int i=1;i<=TOTAL_ACHIEVEMENT;i++)
		{
			if(PlayerPrefs.GetInt("Achieve_"+i,0) == 1)
			{
				NGUITools.SetActive(achieMenu.FindChild("Achieve_"+i).transform.FindChild("Background").gameObject,false);
			}
		}
	}

	public int GetLice()
	{
		return PlayerPrefs.GetInt("totalLicence",1);
	}
}
