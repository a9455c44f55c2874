/*
 * Sets up the level-select scene and sends the chosen level to the game scene. Awake numbers each
 * child button of goLevels from 1 and shows its stars when the star system is on. It also copies
 * that flag into GameParameters. A click stores the button's level in GameParameters.currentLevel
 * and goes through SC_Loading to "Game".
 */
using UnityEngine;

public class SC_Levels : MScene 
{
	#region Start/Awake
	
	protected override void Awake ()
	{
        // The check runs before base.Awake, so a missing container removes the component without
        // the base setup.
        if (goLevels == null) { Destroy(this); return; }
        base.Awake ();
		GameParameters.useStarsSystem = isStarsAvaliable;
		// Get levels
		SCL_Button btnScript;
		for (int i = 0; i < goLevels.childCount; i++) 
		{
            // Every child must carry an SCL_Button, because the result is used unchecked.
            btnScript = goLevels.GetChild (i).GetComponent<SCL_Button> ();

			// Set Index:
			btnScript.SetIndex (i + 1);

			// Set Stars:
			if (isStarsAvaliable) 
				btnScript.TurnOnStars ();
		}
	}
	
	#endregion
	
	#region OnButton_Click implementation
	
	// "btn" is a button which push user.
	public void BtnLevel_Click (SCL_Button btn)
	{
		int levelToLoad = btn.levelAttached;
        print(levelToLoad);
		GameParameters.currentLevel = levelToLoad;
		
		SC_Loading.StartLoadingScene ("Game");
	}
	
	// Control Back button (Android)
	public override void OnBack_Click ()
	{
        Application.LoadLevel("Start");
    }
	
	#endregion
	
	#region Vars
	
	[SerializeField]
    private bool isStarsAvaliable;
	
	[SerializeField]
	private Transform goLevels;
	
	#endregion
}
