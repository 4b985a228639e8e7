/*
 * Shows an exit confirmation panel while Escape is held and handles the panel's buttons. Start
 * hides the panel. Update opens it with a random tint and hides the optional main-page buttons.
 * NoButton clears the tint, closes the panel and brings those buttons back. Every button handler
 * first plays the click sound; the others quit the application or open the rate and more-fun
 * Android URLs.
 */
using UnityEngine;
using UnityEngine.SceneManagement; //Needed for loading Scenes
using UnityEngine.UI;

public class ExitPopUp : MonoBehaviour
{
    public GameObject ExitPopBg;
    public GameObject playOfMainPage;
    public GameObject rateOfMainPage;
    public GameObject moreFunOfMainPage;

    public AudioSource buttonAudioSource;
    public AudioClip buttonClickSound;

    public string RateUs_Android;
    public string MoreFun_Android;
    public string RateUs_iOS;
    public string MoreFun_iOS;

    /// <summary>
    /// Needs at least one entry, because the popup picks a random index from it.
    /// </summary>
    public Color[] arrayOfColors = new Color[7];

    // Start is called before the first frame update
    void Start()
    {
        ExitPopBg.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // GetKey stays true on every frame that Escape is held, so this check sets up the
            // popup only once instead of re-tinting it each frame.
            if (!ExitPopBg.activeSelf)
            {
                // The integer Random.Range excludes its upper bound, so with 7 colours the index
                // is 0 to 6.
                ExitPopBg.GetComponent<Image>().color = arrayOfColors[Random.Range(0, arrayOfColors.Length)];
                Debug.Log("Exit Button Pressed");
                ExitPopBg.SetActive(true);
                // The null checks let a scene leave any of these buttons unset.
                if (playOfMainPage != null) playOfMainPage.SetActive(false);
                if (rateOfMainPage != null) rateOfMainPage.SetActive(false);
                if (moreFunOfMainPage != null) moreFunOfMainPage.SetActive(false);
            }
        }
    }

    public void YesButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.Quit();
    }

    public void NoButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        // Clears the tint so the panel starts plain until Update picks a new colour.
        ExitPopBg.GetComponent<Image>().color = Color.white;
        ExitPopBg.SetActive(false);
        if (playOfMainPage != null) playOfMainPage.SetActive(true);
        if (rateOfMainPage != null) rateOfMainPage.SetActive(true);
        if (moreFunOfMainPage != null) moreFunOfMainPage.SetActive(true);
    }

    public void rateButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.OpenURL(RateUs_Android);
    }

    public void moreFunButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.OpenURL(MoreFun_Android);
    }
}
