/*
 * Drives an end-of-level panel. Start finds child objects by fixed names and caches their
 * DialogButton and TextMesh components. Show turns the panel on with either the completion or the
 * failure background, and the setters write values into the cached text meshes. Show and the
 * setters need Start to have run first, since the cached fields stay null until then.
 * SetHeadshotText also keeps the count so that GetHeadshots can return it later.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour {
	
	public DialogButton nextButton;
	public DialogButton restartButton;
	
	GameObject bg_fail;
	GameObject bg_complete;
	
	TextMesh text_headshot_value;
	TextMesh text_reward_value;
	TextMesh text_target_objective;
	TextMesh text_total_points_value;
	
	int headshots = 0;
	
	// Use this for initialization
	void Start () {
		
		// FindChild looks only at direct children, so a child that is renamed or moved deeper
		// makes the .gameObject access throw here.
		bg_fail     = transform.FindChild("gameover_failed_bg").gameObject;
		bg_complete = transform.FindChild("gameover_complete_bg").gameObject;
		
		// These lookups replace any buttons assigned in the Inspector.
		nextButton =    transform.FindChild("gameover_button_next").GetComponent<DialogButton>();
		restartButton = transform.FindChild("gameover_button_restart").GetComponent<DialogButton>();
		
		text_headshot_value     = transform.FindChild("text_headshot_value").GetComponent<TextMesh>();
		text_reward_value       = transform.FindChild("text_reward_value").GetComponent<TextMesh>();
		text_target_objective   = transform.FindChild("text_target_objective").GetComponent<TextMesh>();
		text_total_points_value = transform.FindChild("text_total_points_value").GetComponent<TextMesh>();
		
	}
	
	public void Show (bool success) {
		gameObject.SetActive(true);
		
		// Both backgrounds are turned off first, so exactly one is visible after the branch,
		// whatever an earlier call showed.
		bg_fail.SetActive(false);
		bg_complete.SetActive(false);
		
		if(success)
		{
			bg_complete.SetActive(true);
		}
		else
		{
			bg_fail.SetActive(true);
		}
		
		restartButton.gameObject.SetActive(true);
		
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public void SetHeadshotText(int value)
	{
		text_headshot_value.text = value + string.Empty;
		headshots = value;
	}
	
	public int GetHeadshots()
	{
		return headshots;
	}
	
	
	
	public void SetRewardValue(string value)
	{
		text_reward_value.text = value;
	}
	
	public void SetTargetObjectiveText(string value)
	{
		text_target_objective.text = value;
	}
	
	public void SetTotalPoints(string value)
	{
		text_total_points_value.text = value;
	}
	
}
