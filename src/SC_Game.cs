/*
 * Game scene base that runs per-frame and fixed-step hooks after MScene's Back handling.
 */
using UnityEngine;

public abstract class SC_Game : MScene 
{
	protected override void Update ()
	{
		// Runs MScene's Escape check before GameUpdate, so a Back press is handled first in the
		// frame.
		base.Update ();
		GameUpdate ();
	}
	
	protected void FixedUpdate ()
	{
		GameFixedUpdate ();
	}
	
	protected abstract void GameUpdate ();
	
	protected abstract void GameFixedUpdate ();
}
