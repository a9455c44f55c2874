/*
 * Keeps one lazily created instance that shows or hides the banner and plays the rewarded video,
 * calling onVideoFinished only when that video is watched to the end.
 */
using System;
using UnityEngine.Advertisements;

public class AdsController 
{
	static AdsController instance;
	
	// Called when the next video requested is watched to the end.
	public Action onVideoFinished;
	
	public static AdsController Instance ()
	{
		if (instance == null)
			instance = new AdsController ();
		return instance;
	}
	
	public void TryToShowLargeBanner (bool show)
	{
		if (show)
			Advertisement.Banner.Show ("banner");
		else
			Advertisement.Banner.Hide ();
	}
	
	public void TryToShowVideoBanner ()
	{
		// Taking and clearing the callback first ties it to this video alone, so a later video
		// never runs it again.
		Action finished = onVideoFinished;
		onVideoFinished = null;
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = result => {
			if (result == ShowResult.Finished && finished != null)
				finished ();
		} });
	}
}
