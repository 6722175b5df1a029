using UnityEngine;

/// <summary>
/// Level picker of the level-select panel: its level buttons call SelectLevel.
/// </summary>
public class Swipe1 : MonoBehaviour {

	public static int levelno;

	public void SelectLevel (int level)
	{
		levelno = level;
	}
}
