/*
 * Drives a camera view screen: Awake runs the base setup, starts the webcam through Show and
 * launches a coroutine that cycles image-effect components on a timer. The webcam texture is
 * created only when first needed and shown in a RawImage sized to the requested resolution. A
 * button toggles a tinted overlay and counts presses, and both the timer cycle and the press count
 * request ads from AdsController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameController : SC_Game
{
    WebCamTexture webCamTexture;

    public RawImage imgCam;
    public CanvasScaler cS;

    public GameObject img;
    public CameraFilterPack_TV_ARCADE_2 fx1;
    public CameraFilterPack_TV_Video3D fx2;
    public CameraFilterPack_Color_Invert fx3;
    public CameraFilterPack_AAA_SuperComputer efx1;
    public CameraFilterPack_AAA_SuperHexagon efx2;
    public CameraFilterPack_Distortion_FishEye efx3;
    public CameraFilterPack_FX_Drunk efx4;
    public CameraFilterPack_FX_Psycho efx5;
    public CameraFilterPack_Vision_Tunnel efx6;
    public CameraFilterPack_Vision_Warp efx7;
    public CameraFilterPack_Vision_Warp2 efx8;

    public bool turned;
    public int numEys;
    int i = 0;

    public bool VREnblaed = true;

    /// <summary>
    /// Activates or hides this object and plays or stops the webcam; InitCam runs first on the
    /// initial call, because Play and Stop need the texture to exist.
    /// </summary>
    public void Show(bool bShow)
    {
        gameObject.SetActive(bShow);

        if (webCamTexture == null)
        {
            InitCam();
        }

        if (bShow)
        {
            webCamTexture.Play();
        }
        else
        {
            webCamTexture.Stop();
        }
    }

    public void LvlScene()
    {
        webCamTexture.Stop();
        Application.LoadLevel(1);
    }

    void InitCam()
    {

        webCamTexture = new WebCamTexture(640, 480);

        Debug.Log("Camera devices:");
        foreach (var device in WebCamTexture.devices)
        {
            Debug.Log(device.name);
        }

        imgCam.texture = webCamTexture;
        imgCam.material.mainTexture = webCamTexture;

        // Uses the requested 640x480 rather than the size the device actually delivers, so the
        // RawImage rect and the scaler's reference resolution are both set to 640x480.
        Vector2 sizeDelta = new Vector2(webCamTexture.requestedWidth, webCamTexture.requestedHeight);
        imgCam.rectTransform.sizeDelta = sizeDelta;
        cS.referenceResolution = sizeDelta;
    }
    int click;

    IEnumerator StartAD()
    {
        while (true)
        {
            yield return new WaitForSeconds(50);
        }
    }

    void Awake()
    {
        base.Awake();


        Show(true);
        StartCoroutine(StartAD());
        StartCoroutine(RobotEye(numEys));
        
    }
   

    /// <summary>
    /// Each case enables effects in turn with fixed waits: case 0 runs two 10 s stages, while cases
    /// 1 and 2 run three 9 s stages each. The first step turns off the stage left on from the
    /// previous round. After the last stage a large banner is requested and a new run with the same
    /// index starts, so the cycle repeats.
    /// </summary>
    IEnumerator RobotEye(int i)
    {
        switch (i)
        {
            case 0:
                efx1.enabled = true;
                efx2.enabled = false;
                yield return new WaitForSeconds(10);

                efx1.enabled = false;
                efx2.enabled = true;
                yield return new WaitForSeconds(10);
                AdsController.Instance().TryToShowLargeBanner(true);
                break;
            case 1:
                efx3.enabled = true;
                efx5.enabled = false;
                yield return new WaitForSeconds(9);
                efx3.enabled = false;
                efx4.enabled = true;
                yield return new WaitForSeconds(9);

                efx4.enabled = false;
                efx5.enabled = true;
                yield return new WaitForSeconds(9);

                AdsController.Instance().TryToShowLargeBanner(true);
                break;

            case 2:
                efx6.enabled = true;
                efx8.enabled = false;
                yield return new WaitForSeconds(9);
                efx6.enabled = false;
                efx7.enabled = true;
                yield return new WaitForSeconds(9);

                efx7.enabled = false;
                efx8.enabled = true;
                yield return new WaitForSeconds(9);
                AdsController.Instance().TryToShowLargeBanner(true);
                break;
        }
        StartCoroutine(RobotEye(i));
    }

    public void btnTurn()
    {
        turned = !turned;

        // Each colour channel is drawn from 0.5 to 1, which gives a light tint.
        img.GetComponent<Image>().color = new Color(Random.Range(0.5f, 1), Random.Range(0.5f, 1), Random.Range(0.5f, 1));

        img.SetActive(turned);

        click++;
       
        // Every ninth press resets the count and, when the class field i is 0, requests a video
        // ad.
        if (click >= 9)
        {
            if (i == 0)
            {
                AdsController.Instance().TryToShowVideoBanner();
            }
            click = 0;
        }
    }
    protected override void GameUpdate()
    {
        
    }

    protected override void GameFixedUpdate()
    {
        
    }
}
