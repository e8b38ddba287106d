/*
 * Keeps GameData.CurrentGameLanguage, the I2 language and the OnLanguageChanged listeners in step.
 * Every change goes through ChangeLanguage, which stores the enum, passes its name to
 * LocalizeFactory and then raises the event.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeManager : MonoBehaviour
{		
	public delegate void ChangeLanguageEvent(enumGameLanguage gameLanguange);
	public static event ChangeLanguageEvent OnLanguageChanged;
	
	void Start ()
	{
		ChangeLanguage(GameData.CurrentGameLanguage);
   	}
   	
   	/// <summary>
   	/// Any language other than ENGLISH switches to ENGLISH, so the toggle alternates between
   	/// ENGLISH and JAPANESE.
   	/// </summary>
   	public static void ToggleLanguage()
   	{
   		if(GameData.CurrentGameLanguage == enumGameLanguage.ENGLISH)
		{
			ChangeLanguage(enumGameLanguage.JAPANESE);
		}
		else
		{
			ChangeLanguage(enumGameLanguage.ENGLISH);
		}
   	}
   	
   	public static void ChangeLanguage(enumGameLanguage gameLanguage)
   	{   	      	      	
   		GameData.CurrentGameLanguage = gameLanguage;
   		// The enum name, for example JAPANESE, must match an I2 language name. If it does not, I2
   		// keeps its old language but the event still fires.
   		LocalizeFactory.ChangeLanguage(GameData.CurrentGameLanguage.ToString());
		fireChangeLanguageEvent(GameData.CurrentGameLanguage);
   	}
   	
	private static void fireChangeLanguageEvent(enumGameLanguage gameLanguage)
	{		
		if (OnLanguageChanged != null)
        {
            OnLanguageChanged(gameLanguage);
        }
	}

	public static enumGameLanguage GetDefaultLanguage()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Japanese:			
			return enumGameLanguage.JAPANESE;
		default:
			return enumGameLanguage.ENGLISH;
		}			
	}
}
