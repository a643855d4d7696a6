using UnityEngine;

/// <summary>
/// The end of game view: Navigation.EndGame.Call shows the final score on its label.
/// </summary>
public class GameView : MonoBehaviour {

	public UILabel scoreTxt;

	public void EndGame(int score){
		scoreTxt.text = score.ToString();
	}
}
