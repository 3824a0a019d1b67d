using UnityEngine;
using System.Collections;

/// <summary>
/// On the Main Camera: shows the result dialog and handles its restart and next buttons.
/// </summary>
public class GameDialogs : MonoBehaviour {
	
	public GameOverDialog dialog;
	
	IEnumerator Start () {
		// One frame's wait lets GameOverDialog.Start find its children before the dialog is hidden.
		yield return null;
		dialog.restartButton.TouchDown_Click_Event += Btn_Restart;
		dialog.nextButton.TouchDown_Click_Event += Btn_Next;
		dialog.Hide();
	}
	
	public void Dia_Success()
	{
		dialog.Show(true);
	}
	
	public void Dia_GameOver()
	{
		dialog.Show(false);
	}
	
	void Btn_Restart(GameObject button)
	{
		GameConstants.Reset();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void Btn_Next(GameObject button)
	{
		GameConstants.Reset();
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
