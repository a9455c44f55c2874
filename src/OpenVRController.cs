/*
 * Unlocks two VR options through rewarded videos and starts the game. The bVr and lockSp entries 0
 * and 1 pair with the PlayerPrefs keys "i1" and "i2", so both arrays need at least two elements.
 * Start unlocks each entry whose saved flag is 1. openVr1 and openVr2 register openVr11 or
 * openVr22 as the AdsController finish callback and then request a video. The callback enables the
 * button, hides the lock image and saves the flag. Play loads scene index 2 and stores the choice
 * under "vr".
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenVRController : MonoBehaviour {
    public Image[] lockSp;
    public Button[] bVr;
    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("i1", 0) == 1)
        {
            bVr[0].interactable = true;
            lockSp[0].enabled = false;
        }
        if (PlayerPrefs.GetInt("i2", 0) == 1)
        {
            bVr[1].interactable = true;
            lockSp[1].enabled = false;
        }
    }
	
	public void Play (int i) {
       Application.LoadLevel(2);
        // Only 0, 1 and 2 are stored. Any other value leaves the previous "vr" setting in place.
        switch (i)
        {
            case 0:
                PlayerPrefs.SetInt("vr", i);
                break;
            case 1:
                PlayerPrefs.SetInt("vr", i);
                break;
            case 2:
                PlayerPrefs.SetInt("vr", i);
                break;
        }
    }

    public void openVr1()
    { print("1");
        AdsController.Instance().onVideoFinished = openVr11;
        AdsController.Instance().TryToShowVideoBanner();
    }
    public void openVr2()
    {
        AdsController.Instance().onVideoFinished = openVr22;
        AdsController.Instance().TryToShowVideoBanner();
    }
    public void openVr11()
    {
        bVr[0].interactable = true;
        lockSp[0].enabled = false;
        PlayerPrefs.SetInt("i1", 1);
    }
     public void openVr22()
    {
        bVr[1].interactable = true;
        lockSp[1].enabled = false;
        PlayerPrefs.SetInt("i2", 1);
    }
}
