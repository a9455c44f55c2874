using UnityEngine;

/// <summary>
/// Base of the menu scenes: Android's Back arrives as Escape and calls OnBack_Click.
/// </summary>
public class MScene : MonoBehaviour 
{
	protected virtual void Awake ()
	{
	}
	
	protected virtual void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			OnBack_Click ();
	}
	
	public virtual void OnBack_Click ()
	{
	}
}
