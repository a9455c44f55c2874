/*
 * Moves a UI element in a quick punch: punch arms it once, then Update raises the anchored
 * position fast and lowers it slowly.
 */
using UnityEngine;

public class HulkController : MonoBehaviour {

    RectTransform recTrans;
    bool punchUp;
    bool inUp;
    // Use this for initialization
    void Start () {
        recTrans = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
		if (punchUp)
        {
            if (!inUp)
            {
                // Going from -63 to 67 (130 units) takes about 0.18 s at 730 per second; the
                // return at 200 per second takes about 0.65 s.
                recTrans.anchoredPosition += Vector2.up * 730 * Time.deltaTime;

                if (recTrans.anchoredPosition.y >= 67)
                {
                    inUp = true;
                }
            }
            else
            {
                recTrans.anchoredPosition += Vector2.down * 200 * Time.deltaTime;
                if (recTrans.anchoredPosition.y <= -63)
                {
                    punchUp = false;
                    inUp = false;
                }
            }
        }
	}


    public void punch()
    {
        if (!punchUp)
        {
            punchUp = true;
        }
    }
}
