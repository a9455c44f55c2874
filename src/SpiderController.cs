/*
 * Shows a hand chosen by the saved "vr" preference and plays a web shot: BWev starts it, and
 * Update fills a radial image to full, flips its fill origin, then drains it, after which another
 * shot is allowed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpiderController : MonoBehaviour {

    public Image spiderHand, sHand;
    public Sprite[] handSp;

    public bool handheroandspiderhero;

    bool spiderWev, retracting;
    bool end;

    public GameObject[] handGoj;

    // Use this for initialization
    void Start () {
        if (handheroandspiderhero)
        {
            // Only 0, 1 or 2 pick a hand; any other stored value picks none, and a missing key
            // reads as 0.
            switch (PlayerPrefs.GetInt("vr"))
            {
                case 0:
                    sHand.sprite = handSp[0];
                    break;
                case 1:
                    sHand.sprite = handSp[1];
                    break;
                case 2:
                    sHand.sprite = handSp[2];
                    break;
            }
        }
        else
        {
            switch (PlayerPrefs.GetInt("vr"))
            {
                case 0:
                    handGoj[0].SetActive(true);
                    break;
                case 1:
                    handGoj[1].SetActive(true);
                    break;
                case 2:
                    handGoj[2].SetActive(true);
                    break;
            }
        }
    }
	
    public void BWev()
    {
        if (!end)
        {
            spiderWev = true;
            // end blocks further calls until the drain finishes, so taps made during a shot are
            // ignored.
            end = true;
        }
    }
	void Update () {
        if (spiderWev)
        {
            // Image.fillAmount is clamped to 0..1, which lets the exact equality checks hit; at 4
            // per second each half takes 0.25 s.
            spiderHand.fillAmount += 4 * Time.deltaTime;
            if (spiderHand.fillAmount == 1)
            {
                spiderHand.fillOrigin = 1;
                spiderWev = false;
                retracting = true;
            }
        }
        
        if (retracting)
        {
            spiderHand.fillAmount -= 4 * Time.deltaTime;
            if (spiderHand.fillAmount == 0)
            {
                spiderHand.fillOrigin = 0;
                retracting = false;
                spiderWev = false;
                end = false;
            }
        }
	}
}
