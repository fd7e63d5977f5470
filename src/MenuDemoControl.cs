/*
 * Menu controller: shows a banner on start, and on Escape either opens MoreGameQuit or quits. Play
 * loads NextScenes directly or through the loading screen.
 */
using UnityEngine;
using SDK.Api;

public class MenuDemoControl : MonoBehaviour
{
    public string NextScenes;
    public LoadingScenesControll _loading;

    BannerAdControl bannerAd;

    public GameObject MoreGameQuit;

    // Use this for initialization
    void Start()
    {
        // Needed because Play sets timeScale to 0 when it uses the loading screen.
        Time.timeScale = 1f;

        bannerAd = new BannerAdControl();
        bannerAd.showBanner(2);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (MoreGameQuit != null)
            {
                MoreGameQuit.SetActive(true);
            }
            else
            {
                Application.Quit();
            }
        }
    }

    public void Play()
    {
        bannerAd.hideBanner();

        if (_loading == null)
        {
            Application.LoadLevel(NextScenes);
        }
       
        else
        {
            _loading.NextScenes = NextScenes;
            _loading.gameObject.SetActive(true);
            // The loader counts unscaled time, so pausing game time does not stop it.
            Time.timeScale = 0f;
        }
    }
}
