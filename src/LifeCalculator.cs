/*
 * Keeps the player's life count in PlayerPrefs, refills it over time and shows the count and a
 * countdown in two labels. Awake stores the refill interval, shows the saved count and starts
 * SetLivesTimer, which runs until the stored fullLifeAt time. While lives are below
 * maxLivesWhenToStartTimer, the timer first grants every life whose nextLifeAt has passed, then
 * counts down to the next one each second. At the cap it shows FULL and checks again every five
 * seconds. Once fullLifeAt is reached, lives are raised to the cap.
 */
using UnityEngine;
using System.Collections;
using System;

public class LifeCalculator : MonoBehaviour 
{
	public GameObject playerLivesLabel;
	public GameObject timeLeftForNextLife;
	public int maxLivesWhenToStartTimer;

	DateTime nextLifeAt;
	DateTime fullLifeAt;
	/// <summary>
	/// Minutes between lives. Awake stores it truncated in newLifeInMinutes, but the timer adds the
	/// full double: 7.5 is stored as 7 while nextLifeAt still moves by 7.5 minutes.
	/// </summary>
	public double newLifeIn;
	TimeSpan timeLeft;

	public void SetLives()
	{
		if(PlayerPrefs.HasKey("playerLives"))
		{
			playerLivesLabel.GetComponent<UILabel>().text = string.Empty + PlayerPrefs.GetInt("playerLives");
		}
	}

	void OnApplicationFocus(bool pauseStatus)
	{
		if(pauseStatus)
		{
		}
	}
	
	void Awake()
	{
		PlayerPrefs.SetInt("newLifeInMinutes", (int)newLifeIn);

		SetLives();

		StartCoroutine("SetLivesTimer");
	}
	
	IEnumerator SetLivesTimer()
	{
		// A missing or unparsable value leaves DateTime.MinValue, so the loop is skipped and the
		// block after it runs at once.
		DateTime.TryParse(PlayerPrefs.GetString("fullLifeAt"), out fullLifeAt);

		while(DateTime.Now < fullLifeAt)
		{
			yield return new WaitForSeconds(0.2f);

			int currentLifes = PlayerPrefs.GetInt("playerLives");
	
			if(currentLifes < maxLivesWhenToStartTimer)
			{
				DateTime.TryParse(PlayerPrefs.GetString("nextLifeAt"), out nextLifeAt);
				DateTime.TryParse(PlayerPrefs.GetString("fullLifeAt"), out fullLifeAt);

				int curLive = PlayerPrefs.GetInt("playerLives");
				
				// Catch-up for time spent away. With nextLifeAt at 10:00, a 30-minute interval,
				// the time 10:45 and 2 of 5 lives, the first pass gives 3 lives and 10:30, the
				// second gives 4 and 11:00, and then it stops.
				while((DateTime.Now > nextLifeAt) && curLive < maxLivesWhenToStartTimer)
				{
					curLive = PlayerPrefs.GetInt("playerLives");

					DateTime nextLive;
					DateTime.TryParse(PlayerPrefs.GetString("nextLifeAt"), out nextLive);
					yield return new WaitForSeconds(0.01f);

					PlayerPrefs.SetInt("playerLives", ++curLive);
					PlayerPrefs.SetString("nextLifeAt", nextLive.AddMinutes(newLifeIn).ToString());

					playerLivesLabel.GetComponent<UILabel>().text = string.Empty + PlayerPrefs.GetInt("playerLives");

					DateTime.TryParse(PlayerPrefs.GetString("nextLifeAt"), out nextLifeAt);
				}
				
				currentLifes = PlayerPrefs.GetInt("playerLives");
	
				timeLeftForNextLife.GetComponent<UILabel>().text = string.Empty;

				// Below an hour the countdown reads mm:ss, otherwise hh:mm:ss; 1 h 5 min 3 s shows
				// "01:05:03". TimeSpan.Hours leaves out whole days.
				while(DateTime.Now < nextLifeAt && currentLifes < maxLivesWhenToStartTimer)
				{
					currentLifes = PlayerPrefs.GetInt("playerLives");

					if(currentLifes < maxLivesWhenToStartTimer)
					{
						timeLeft = nextLifeAt.Subtract(DateTime.Now);
		
						if(timeLeft.Hours == 0)
						{
							timeLeftForNextLife.GetComponent<UILabel>().text = timeLeft.Minutes.ToString("D2") + ":" + timeLeft.Seconds.ToString("D2");
						}
						else
						{
							timeLeftForNextLife.GetComponent<UILabel>().text = timeLeft.Hours.ToString("D2") + ":" + timeLeft.Minutes.ToString("D2") + ":" + timeLeft.Seconds.ToString("D2");
						}
						
						yield return new WaitForSeconds(1);

						// After a life is granted, the local nextLifeAt is left unchanged, so this
						// loop ends and the outer loop reloads the advanced stored time.
						if(DateTime.Now >= nextLifeAt)
						{
							PlayerPrefs.SetInt("playerLives", currentLifes + 1);

							playerLivesLabel.GetComponent<UILabel>().text =string.Empty + PlayerPrefs.GetInt("playerLives");

							if(currentLifes < maxLivesWhenToStartTimer)
							{
								PlayerPrefs.SetString("nextLifeAt", nextLifeAt.AddMinutes(newLifeIn).ToString());
							}
						}
					}
				}
			}
			else
			{
				timeLeftForNextLife.GetComponent<UILabel>().text = "FULL";

				yield return new WaitForSeconds(5);
			}
		}

		// Reached once the clock passes fullLifeAt, whether or not the loop above ever ran.
		if(DateTime.Now >= fullLifeAt)
		{
			if(PlayerPrefs.GetInt("playerLives") >= maxLivesWhenToStartTimer)
			{
				timeLeftForNextLife.GetComponent<UILabel>().text = "FULL";
			}
			else
			{
				PlayerPrefs.SetInt("playerLives", maxLivesWhenToStartTimer);
				playerLivesLabel.GetComponent<UILabel>().text = string.Empty + PlayerPrefs.GetInt("playerLives");
			}
		}
	}
}
