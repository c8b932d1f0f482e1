// Stand-in for the match-3 kit, the board: the score with its star marks, the level's goals and
// timer, and the piece types. The board itself is not played here.
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public int score;
	public int onestarAward, twostarAward, threestarAward;

	public void CheckTheWholeBboard()
	{
		Debug.Log("Board: checking the whole board");
	}
}

public class WinningConditions : MonoBehaviour
{
	public bool isTimerGame, isScoreGame, isGetTypesGame, isClearShadedGame, isTreasureGame;
	public int TimeGiven, scoreToReach, numOfTreasures;

	IEnumerator timer()
	{
		while(TimeGiven > 0)
		{
			yield return new WaitForSeconds(1f);
			TimeGiven--;
		}
	}
}

public class NormalPiece : MonoBehaviour { public bool createdByMatch; }
public class HorizontalPiece : MonoBehaviour { public bool createdByMatch; }
public class VerticalPiece : MonoBehaviour { public bool createdByMatch; }
public class BombPiece : MonoBehaviour { public bool createdByMatch; }
public class SpecialFive : MonoBehaviour { public bool createdByMatch; }
public class SpecialSix : MonoBehaviour { public bool createdByMatch; }
