// Stand-in for Mad Level Manager: the level profile is kept in PlayerPrefs under
// "MadLevel.<level>.<property>"; the level map's drag and panel are plain behaviours.
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevelProfile
	{
		public static void SetLevelBoolean(string levelName, string property, bool value)
		{
			PlayerPrefs.SetInt("MadLevel." + levelName + "." + property, value ? 1 : 0);
		}

		public static void SetCompleted(string levelName, bool completed)
		{
			SetLevelBoolean(levelName, "completed", completed);
		}
	}

	public class MadDragStopDraggable : MonoBehaviour
	{
	}

	public class MadPanel : MonoBehaviour
	{
	}
}
