/*
 * Test behaviour that calls TTCore.Init on start; its button methods only write a status line to
 * DeveloperLog.
 */
using Fentaza.Achievement;
using UnityEngine;

public class TestAchievement : MonoBehaviour
{
	void Start()
	{
		Fentaza.Core.TTCore.Init((arg1, arg2) =>
		{
		});
	}

	public void Login()
	{
		showText("Trying to Login.");
	}

	public void TriggerAcheivement()
	{
		showText("Trying to Trigger Acheivement");
        
	}

    public void TriggerLimitedAcheivement()
    {
        showText("Trying to Trigger Acheivement");

    }



	private void showText(string note)
	{
		DeveloperLog.SetLog(note);
	}




}
