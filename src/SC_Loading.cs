/*
 * Shows a promo sequence while the next scene loads. StartLoadingScene stores the target name and
 * opens the "Loading" scene. There, Start begins loading that target in the background with
 * activation held back. Promo shows each sprite for half a second and then lets the loaded scene
 * activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Recommended to use.
/// Use StartLoadingScene method for operate Loading transition.
/// </summary>
public class SC_Loading : MScene 
{
	#region Start
	
	private void Start ()
	{
		game = Application.LoadLevelAsync (loadingScene);
		// Holding activation keeps the new scene from replacing this screen before the promo ends.
		game.allowSceneActivation = false;
        StartCoroutine(Promo());
	}
	
	#endregion
	#region Update
	
	private void Update ()
	{
	
	}
	
	#endregion
	
	#region Static vars and methods
	
	/// <summary>
	/// The field is static so the name set before "Loading" opens is still there in its Start.
	/// </summary>
	private static string loadingScene;
	
	// Operate loading transition
	public static void StartLoadingScene (string scene)
	{
		loadingScene = scene;
        Application.LoadLevel("Loading");
	}
	
	#endregion

	#region Vars
	
	private AsyncOperation game;
	
	[SerializeField]
	private Transform loadingBar;
	
	#endregion

    #region Promo vars
    [SerializeField]
    private Image promoBoard;
    [SerializeField]
    private Sprite[] promoScreen;
    #endregion
    #region Promo
    IEnumerator Promo()
    {
        // Four sprites take at least 2 seconds. With none, activation is allowed on the first
        // pass.
        foreach(Sprite s in promoScreen)
        {
            promoBoard.sprite = s;
            yield return new WaitForSeconds(.5f);
        }
        game.allowSceneActivation = true;
    }
    #endregion
}
