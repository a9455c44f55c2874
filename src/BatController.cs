/*
 * Animates a UI hand that throws a shuriken: punch swaps the hand sprite, shows the shuriken and
 * arms a flag, and Update then drives the rect upward while spinning it, snapping everything back
 * to rest once it reaches the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatController : MonoBehaviour {

    bool punchUp;
    bool inUp;
    public Image hand;
    public Sprite[] handSp;
    public RectTransform recTrans;
    Vector2 restPosition;
    public GameObject suriken;
    // Use this for initialization
    void Start () {
        restPosition = recTrans.anchoredPosition;
	}
	
	// Update is called once per frame
	void Update () {
        if (punchUp)
        {
            if (!inUp)
            {
                // Rises 1730 units and turns 1700 degrees per second; starting from a rest y of 0,
                // it reaches 1300 in about 0.75 s, and the reset runs on the following frame.
                recTrans.anchoredPosition += Vector2.up * 1730 * Time.deltaTime;
                recTrans.Rotate(0, 0, 1700*Time.deltaTime);

                if (recTrans.anchoredPosition.y >= 1300)
                {
                    inUp = true;
                }
            }
            else
            {
                recTrans.anchoredPosition = restPosition;
                recTrans.rotation = Quaternion.identity;
                hand.sprite = handSp[0];
                punchUp = false;
                inUp = false;
                suriken.SetActive(false);
            }
        }
    }
    public void punch()
    {
        if (!punchUp)
        {
            hand.sprite = handSp[1];
            suriken.SetActive(true);
            punchUp = true;
        }
    }
}
