using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

/// <summary>
/// The engine's part, driven by typed commands: load, tap, wait, score, end, show and prefs.
/// </summary>
public class Game
{
	public const float Frame = 0.02f;
	readonly bool realTime;

	/// <summary>Starts in MainMenu; PlayerPrefs are kept in prefsFile when one is named.</summary>
	public Game(string prefsFile, bool realTime)
	{
		this.realTime = realTime;
		Host.Reset(prefsFile);
		FB.Reset();
		FB.Requests.Add("gift-1");
		FB.Requests.Add("gift-2");
		Scenes.Register();
		Load("MainMenu");
	}

	public void Run(string line)
	{
		line = line.Trim();
		if(line.Length == 0 || line.StartsWith("#"))
		{
			return;
		}
		Console.WriteLine("> " + line);
		string[] words = line.Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
		int number;
		switch(words[0])
		{
		case "load": Load(arg); break;
		case "tap": Tap(arg); break;
		case "wait": Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
		case "score" when int.TryParse(arg, out number): Score(number); break;
		case "end" when arg == "win" || arg == "lose": End(arg == "win"); break;
		case "show": Show(arg); break;
		case "prefs": Console.WriteLine(string.Join(Environment.NewLine, PlayerPrefs.All)); break;
		default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	public void Load(string scene)
	{
		if(!Host.HasScene(scene))
		{
			Console.WriteLine("no scene " + scene);
			return;
		}
		if(Regex.IsMatch(scene, @"^level\d+$"))
		{
			GameObject.Find("-FacebookGO").GetComponent<FacebookConnection>().levelName = scene;
		}
		Application.LoadLevel(scene);
		do
		{
			Host.Step(0f);
		}
		while(Host.Loading);
		Host.Step(0f);
	}

	public void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		if(go == null)
		{
			Console.WriteLine(name + " is not active");
		}
		else if(go.collider == null || !go.collider.enabled)
		{
			Console.WriteLine(name + " takes no taps: it has no collider or its collider is off");
		}
		else
		{
			go.SendMessage("OnPress", true);
			go.SendMessage("OnPress", false);
			go.SendMessage("OnClick");
		}
	}

	public void Wait(float seconds)
	{
		for(int i = (int)Math.Round(seconds / Frame); i > 0; i--)
		{
			Host.Step(Frame);
			if(realTime)
			{
				Thread.Sleep((int)(Frame * 1000));
			}
		}
	}

	public void Score(int score)
	{
		GameObject.Find("GameManagerPanel").GetComponent<GameManager>().score = score;
		GameObject.Find("ScoreBar").GetComponent<ScoreProgressBar>().UpdateBar();
	}

	public void End(bool won)
	{
		SendLevelComplete complete = GameObject.Find("LevelComplete").GetComponent<SendLevelComplete>();
		complete.gameWon = won;
		complete.CompleteTheLevel();
		Host.FindAll("EndPanel").First().SetActive(true);
	}

	public void Show(string name)
	{
		GameObject go = Host.FindAll(name).FirstOrDefault();
		if(go == null)
		{
			Console.WriteLine(name + ": not in the scene");
			return;
		}
		string state = go.activeInHierarchy ? "active" : go.activeSelf ? "inactive (under an inactive parent)" : "inactive";
		if(go.collider != null && !go.collider.enabled)
		{
			state += ", collider off";
		}
		foreach(Behaviour b in new Behaviour[] { go.GetComponent<MadLevelManager.MadDragStopDraggable>(), go.GetComponent<MadLevelManager.MadPanel>(), go.GetComponent<tk2dUICamera>(), go.GetComponent<AudioSource>() })
		{
			if(b != null)
			{
				state += ", " + b.GetType().Name + (b.enabled ? " on" : " off");
			}
		}
		if(go.GetComponent<UISlider>() != null)
		{
			state += ", value " + go.GetComponent<UISlider>().value;
		}
		if(go.GetComponent<tk2dSpriteAnimator>() != null)
		{
			state += ", plays from " + go.GetComponent<tk2dSpriteAnimator>().playingFrom;
		}
		if(go.animation != null && go.animation.queued.Count > 0)
		{
			state += ", played " + string.Join(" ", go.animation.queued);
		}
		Console.WriteLine(name + ": " + state);
		ShowLabels(go.transform, name);
	}

	static void ShowLabels(Transform t, string path)
	{
		if(t.GetComponent<UILabel>() != null)
		{
			Console.WriteLine("  " + path + ": " + t.GetComponent<UILabel>().text.Replace("\n", " | "));
		}
		foreach(Transform child in t)
		{
			ShowLabels(child, path + "/" + child.gameObject.name);
		}
	}
}
