/*
 * A level button that holds its level number and can show its stars object.
 */
using UnityEngine;

public class SCL_Button : MonoBehaviour 
{
	public int levelAttached;
	public GameObject stars;
	
	public void SetIndex (int index)
	{
		levelAttached = index;
	}
	
	public void TurnOnStars ()
	{
		stars.SetActive (true);
	}
}
