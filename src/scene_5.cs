/*
 * Runs a conveyor scene with the same three stop windows and levers as scene_4, but each stop runs
 * a heat step instead of brushing. Pressing the on button raises burn_count, starts steam and
 * sizzle, and shows the rend mesh 0.5 s later, while Update fades that stop's six drop sprites a
 * little each frame. When a drop falls under 0.05 alpha, Update plays the finish effects, hides
 * the mesh and enables the up lever. The line's tween ends at x 15.4, where btn_in hides the skip
 * button and brings in the next button; scene_5_next then loads the loading scene with scene
 * number 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scene_5 : MonoBehaviour
{

    /// <summary>
    /// rend is shown during each heat step and hidden when its drops have faded.
    /// </summary>
    public MeshRenderer rend;

    public Button lever_up, lever_down;

    public GameObject black_image;
    /// <summary>
    /// Each burnNDone flag latches its fade stage so later frames skip it.
    /// </summary>
    bool atStation, station1Done, station2Done, station3Done, burn1Done,burn2Done,burn3Done;
    /// <summary>
    /// burn_count picks the drop group Update fades: 1 for drops 1 to 6, 2 for 7 to 12, 3 for 13 to
    /// 18.
    /// </summary>
    public int count, burn_count;
    // Use this for initialization
    void Start()
    {

        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BOTTOM);
        Camera.main.aspect = 1.5f;
        lever_down.gameObject.SetActive(false);
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 0.83f,"easetype",iTween.EaseType.easeInOutBounce ,"time", 1));
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1,"delay",2));
        // Giving the mesh a sorting layer and order places it in the same 2D draw order as the
        // sprites, in layer_5 at order 29.
        rend.sortingLayerName = "layer_5";
        rend.sortingOrder = 29;


    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("line").transform.position.x > -15.47)
        {
            if (GameObject.Find("line").transform.position.x < -14.47 && atStation == false && station1Done == false)
            {
                atStation = true;
                station1Done = true;
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
        if (GameObject.Find("line").transform.position.x > -4.2)
        {
            if (GameObject.Find("line").transform.position.x < -3.2 && station2Done == false )
            {
                atStation = true;
                station2Done = true;
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
        if (GameObject.Find("line").transform.position.x > 7.2)
        {
            if (GameObject.Find("line").transform.position.x < 8.2 && station3Done == false )
            {
                atStation = true;
                station3Done = true;
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }

        // Each frame takes 0.003 from every drop's alpha, so a drop starting at alpha 1 crosses
        // 0.05 after 317 frames (1 - 0.003 × 317 = 0.049), about 5.3 s at 60 frames per second;
        // the pace follows the frame rate.
        if (burn_count == 1 && burn1Done == false)
        {
            for (int g = 1; g < 7; g++)
            {
                // RGB is reset to white each frame; only the alpha carries over.
                GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color.a - 0.003f);
                // The first drop of the group to fall under 0.05 ends the burn; the later drops in
                // the same frame still fade once more but burn1Done stops further frames.
                if (GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color.a < 0.05)
                {
                    GameObject.Find("effectsPartical").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("click_5 (1)").GetComponent<AudioSource>().Play();
                    GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
                    GameObject.Find("Hot Sizzling-SoundBible.com-403305607 (1)").GetComponent<AudioSource>().Stop();
                    burn1Done = true;
                    rend.gameObject.SetActive(false);
                    black_image.SetActive(true);
                    // The up lever, left unclickable at the stop, is unlocked here, so the line
                    // moves on only after the fade ends.
                    lever_up.GetComponent<Button>().enabled = true;
                }
            }

        }

        // burn_count becomes 2 only on the second on-button press, and the button is unlocked only
        // by a station stop, so this stage belongs to the second stop.
        if (burn_count == 2 && burn2Done == false) 
        {
            for (int g = 7; g < 13; g++)
            {
                GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color.a - 0.003f);
                if (GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color.a < 0.05)
                {
                    GameObject.Find("effectsPartical").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Hot Sizzling-SoundBible.com-403305607 (1)").GetComponent<AudioSource>().Stop();
                    GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("click_5 (1)").GetComponent<AudioSource>().Play();
                    GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
                    burn2Done = true;
                    rend.gameObject.SetActive(false);
                    black_image.SetActive(true);
                    lever_up.GetComponent<Button>().enabled = true;
                }
            }
        }

        // Stage 3 fades drops 13 to 18 for the third stop.
        if (burn_count == 3 && burn3Done == false)

        {

            for (int g = 13; g < 19; g++)
            {
                GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color.a - 0.003f);
                if (GameObject.Find("drop" + g).GetComponent<SpriteRenderer>().color.a < 0.05)
                {
                    GameObject.Find("effectsPartical").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Hot Sizzling-SoundBible.com-403305607 (1)").GetComponent<AudioSource>().Stop();
                    GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("click_5 (1)").GetComponent<AudioSource>().Play();
                    GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
                    burn3Done = true;
                    rend.gameObject.SetActive(false);
                    black_image.SetActive(true);
                    lever_up.GetComponent<Button>().enabled = true;
                }
            }
        }
    }



    public void lever_down_pressed()
    {
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("conveyer-belt (1)").GetComponent<AudioSource>().Stop();
        // At a station this ends the stop and, through Invoke by method name, unlocks the on
        // button 1 s later; elsewhere it only pauses the line.
        if (atStation)
        {
            atStation = false;

            count++;

            lever_up.gameObject.SetActive(true);
            lever_down.gameObject.SetActive(false);
            black_image.SetActive(false);
            // The up lever stays visible but unclickable until a fade stage in Update enables it.
            lever_up.GetComponent<Button>().enabled = false;
            for (int g = 1; g < 19; g++)
                GameObject.Find("bolt_" + g).GetComponent<Animator>().enabled = false;

            Invoke("on_btn_enabled", 1f);
        }
        else 
        {
            lever_up.gameObject.SetActive(true);
            lever_down.gameObject.SetActive(false);
            iTween.Stop(GameObject.Find("line"));
            for (int h = 1; h < 19; h++)
                GameObject.Find("bolt_" + h).GetComponent<Animator>().enabled = false;
        }
    }

    public void lever_Up_pressed()
    {
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("conveyer-belt (1)").GetComponent<AudioSource>().Play();

        // burn_count is 2 on every up-lever press between the second and third stops, so the skip
        // button slides to x 3.4 then.
        if (burn_count == 2)
        {
            iTween.MoveTo(GameObject.Find("skip_btn"), iTween.Hash("x", 3.4f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
        }
        black_image.SetActive(false);
        lever_up.gameObject.SetActive(false);
        lever_down.gameObject.SetActive(true);
        iTween.Resume(GameObject.Find("line"));
        // The target here is 15.4; at speed 3 the run from the third window at about 7.7 takes
        // about 2.6 s before onComplete calls btn_in by name.
        iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 15.4f, "speed", 3,"easetype",iTween.EaseType.linear,"onComplete","btn_in","onCompleteTarget",this.gameObject));
        for (int g = 1; g < 19; g++)
            GameObject.Find("bolt_" + g).GetComponent<Animator>().enabled = true;
    }

    public void btn_in()
    {
        // GameObject.Find returns null for inactive objects, so this check keeps a later call from
        // throwing once skip_btn is hidden.
        if (GameObject.Find("skip_btn") != null) GameObject.Find("skip_btn").SetActive(false);
        iTween.MoveTo(GameObject.Find("nxt_btn"), iTween.Hash("x", 4, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
        for (int g = 1; g < 19; g++)
            GameObject.Find("bolt_" + g).GetComponent<Animator>().enabled = false;
    }


    public void scene_5_next()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        // hello runs after 1 s via Invoke by name, letting the effect and click play first.
        Invoke("hello", 1);
    }

    public void hello()
    {
        // Stores 6 in LoadingScene.SceneNumber before switching to the scene named LoadingScene.
        LoadingScene.SceneNumber = 6;
        SceneManager.LoadScene("LoadingScene");
    }

    public void on_btn_enabled()
    {
        GameObject.Find("on").GetComponent<Button>().enabled = true;
        GameObject.Find("on").GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    public void on_btn_pressed()
    {
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("Steam").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hot Sizzling-SoundBible.com-403305607 (1)").GetComponent<AudioSource>().Play();
        // Raising burn_count starts the matching fade stage in Update on the next frame, before
        // the mesh appears.
        burn_count++;
        StartCoroutine(lamina());
    }


    IEnumerator lamina()
    {
        // Disabling and greying the button right away allows one press per stop, so burn_count
        // rises by exactly one at each station.
        GameObject.Find("on").GetComponent<Button>().enabled = false;
       

        GameObject.Find("on").GetComponent<Image>().color = new Color(0.31f, 0.31f, 0.31f, 1);
        // The mesh shows 0.5 s after the press, while the drops are already fading.
        yield return new WaitForSeconds(0.5f);
        rend.gameObject.SetActive(true);
    }

}
