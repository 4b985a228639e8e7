/*
 * Runs a conveyor scene: the up lever sends the line object right at constant speed, and Update
 * halts it in three fixed x windows. At each halt the down lever counts the stop and, 1 s later,
 * unlocks the on button; its coroutine runs the shower and brings in the three rub arms. Pressing
 * each arm button calls arm_done, which on the third press re-enables the up lever so the line can
 * go on. The station flags, atStation and arm_count are the state shared by these handlers. When
 * the line's tween reaches its end, btn_in slides in the next button, and scene_4_next then loads
 * the loading scene with scene number 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every object is reached with GameObject.Find by exact name, and Find returns only active
/// objects, so renaming or deactivating any of them (line, on, arm1_on, bolt_1 and so on) makes
/// these handlers throw a NullReferenceException.
/// </summary>
public class scene_4 : MonoBehaviour
{
    public Button lever_up, lever_down;
    public GameObject black_image;

    /// <summary>
    /// atStation stays true from the moment the line halts until the down lever is pressed; each
    /// stationNDone flag stays true for the rest of the scene.
    /// </summary>
    bool atStation, station1Done, station2Done, station3Done, c, d, e;

    /// <summary>
    /// count rises by one on each down-lever press made while halted, so after the third station it
    /// has gone up by 3.
    /// </summary>
    public int count;
    /// <summary>
    /// Counts arm presses at the current station and goes back to 0 after the third.
    /// </summary>
    int arm_count;
// Use this for initialization
void Start()
    {
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BOTTOM);
        Camera.main.aspect = 1.5f;

        // Only the up lever shows at first, so the first action must start the line.
        lever_down.gameObject.SetActive(false);

        // The banner drops in over 1 s and stays about 1 s before the second tween, delayed 2 s,
        // lifts it again.
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 0.83f,"easetype",iTween.EaseType.easeInOutBounce ,"time", 1));
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1,"delay",2));
    }

    // Update is called once per frame
    void Update()
    {
        // Each station fires once, when the line's x is inside a window 1 wide; the stationNDone
        // flags latch it so the window is not hit twice while the line is stopped there.
        if (GameObject.Find("line").transform.position.x > -15.47)
        {
            // Unlike the other two stations, this window also requires atStation to be false.
            if (GameObject.Find("line").transform.position.x < -14.47 && atStation == false && station1Done == false)
            {
                // atStation marks the line as halted at a station, so the next down-lever press
                // counts a stop instead of only pausing.
                atStation = true;
                station1Done = true;
                // Stopping the tween leaves the line at its current x; lever_Up_pressed later
                // starts a new MoveTo from there.
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
        // At speed 3 the line moves at most 1 in the longest frame the engine runs (1/3 s), so no
        // frame skips this station.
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
    }

    public void lever_down_pressed()
    {
        GameObject.Find("conveyer-belt (1)").GetComponent<AudioSource>().Stop();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        // At a station the press ends the stop and starts the shower step; anywhere else it only
        // pauses the line, and the next up-lever press carries on.
        if (atStation)
        {
            atStation = false;
            count++;
            lever_up.gameObject.SetActive(true);
            lever_down.gameObject.SetActive(false);
            black_image.SetActive(false);
            // The up lever stays visible but unclickable until arm_done re-enables it, so the line
            // cannot leave before all three arms have run.
            lever_up.GetComponent<Button>().enabled = false;
            // g runs 1 through 18, one Animator per bolt; the bolts animate only while the line
            // moves.
            for (int g=1;g<19;g++)
            GameObject.Find("bolt_" + g).GetComponent<Animator>().enabled = false;
            // Invoke looks the method up by its name string, so renaming on_btn_enabled silently
            // drops the 1 s unlock of the on button.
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
        GameObject.Find("conveyer-belt (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        black_image.SetActive(false);
        lever_up.gameObject.SetActive(false);
        lever_down.gameObject.SetActive(true);
        iTween.Resume(GameObject.Find("line"));
        // The move is speed-based, so its time is distance over 3: from the first window at about
        // -14.5 to 43.4 is about 57.9 units, roughly 19.3 s. Each stop ends this tween, so
        // onComplete calls btn_in by name only when the line reaches 43.4, past the third window.
        iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 43.4f, "speed", 3, "easetype", iTween.EaseType.linear,"onComplete","btn_in","onCompleteTarget",this.gameObject));
        for (int g = 1; g < 19; g++)
            GameObject.Find("bolt_" + g).GetComponent<Animator>().enabled = true;
    }

    public void btn_in()
    {
        // The line is at its end, so the next button slides in to x 4 and the bolts stop.
        iTween.MoveTo(GameObject.Find("nxt_btn"), iTween.Hash("x", 4,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
        for (int g = 1; g < 19; g++)
            GameObject.Find("bolt_" + g).GetComponent<Animator>().enabled = false;
    }


    public void scene_4_next()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        // The 1 s delay lets the effect and click play before hello leaves the scene.
        Invoke("hello", 1);
    }

    public void hello()
    {
        // Stores 5 in LoadingScene.SceneNumber before switching to the scene named LoadingScene.
        LoadingScene.SceneNumber = 5;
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
        GameObject.Find("Having A Shower-SoundBible.com-1134591463-1 (1)").GetComponent<AudioSource>().Play();
        StartCoroutine(lamina());
    }

     IEnumerator lamina()
     {
        // Disabling and greying the button at once keeps a second press from starting another
        // shower at the same station.
        GameObject.Find("on").GetComponent<Button>().enabled = false;
        GameObject.Find("on").GetComponent<Image>().color = new Color(0.31f, 0.31f, 0.31f, 1);
        GameObject.Find("shower_particle").GetComponent<ParticleSystem>().Play();
        // The arms start moving 2 s into the shower: arms 1 and 2 to mirrored x 5.41 and -5.41,
        // arm 3 to y 3.28, each over 2 s.
        yield return new WaitForSeconds(2);
        iTween.MoveTo(GameObject.Find("rub_arm_1"), iTween.Hash("x", 5.41f, "easetype", iTween.EaseType.linear, "time", 2));
        iTween.MoveTo(GameObject.Find("rub_arm_2"), iTween.Hash("x", -5.41f, "easetype", iTween.EaseType.linear, "time", 2));
        iTween.MoveTo(GameObject.Find("rub_arm_3"), iTween.Hash("y", 3.28f, "easetype", iTween.EaseType.linear, "time", 2));
    }

    public void arm_1_pressed()
    {
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("shovel digging (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("rub_brush_arm_1").GetComponent<Animator>().enabled = true;
        // The brush spin runs as its own tween; arm_done turns off only the arm Animators.
        iTween.RotateBy(GameObject.Find("brush_1"), iTween.Hash("z", 180, "easetype", iTween.EaseType.linear, "speed", 1000));
        // The button stays disabled until arm_done, so arm_count reaches 3 at a station only once
        // all three different arms have been pressed.
        GameObject.Find("arm1_on").GetComponent<Button>().enabled = false;
        GameObject.Find("arm1_on").GetComponent<Image>().color = new Color(0.31f, 0.31f, 0.31f, 1);
        arm_done();
    }

    public void arm_2_pressed()
    {   
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("shovel digging (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("rub_brush_arm_2").GetComponent<Animator>().enabled = true;
        iTween.RotateBy(GameObject.Find("brush_2"), iTween.Hash("z", 180, "easetype", iTween.EaseType.linear, "speed", 1000));
        GameObject.Find("arm2_on").GetComponent<Button>().enabled = false;
        GameObject.Find("arm2_on").GetComponent<Image>().color = new Color(0.31f, 0.31f, 0.31f, 1);
        arm_done();
    }


    public void arm_3_pressed()
    {
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("shovel digging (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("rub_brush_arm_3").GetComponent<Animator>().enabled = true;
        iTween.RotateBy(GameObject.Find("brush_3"), iTween.Hash("z", 180, "easetype", iTween.EaseType.linear, "speed", 1000));
        GameObject.Find("arm3_on").GetComponent<Button>().enabled = false;
        GameObject.Find("arm3_on").GetComponent<Image>().color = new Color(0.31f, 0.31f, 0.31f, 1);
        arm_done();
    }

    // Once all three arms have brushed, the station ends: brushes and shower stop, the arm buttons
    // are ready again and the lever is given back.
    void arm_done()
    {
        arm_count++;
        if (arm_count < 3)
            return;
        // Resetting here readies the count for the next station.
        arm_count = 0;
        for (int g = 1; g < 4; g++)
        {
            GameObject.Find("rub_brush_arm_" + g).GetComponent<Animator>().enabled = false;
            GameObject.Find("arm" + g + "_on").GetComponent<Button>().enabled = true;
            GameObject.Find("arm" + g + "_on").GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        GameObject.Find("shower_particle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Having A Shower-SoundBible.com-1134591463-1 (1)").GetComponent<AudioSource>().Stop();
        black_image.SetActive(true);
        lever_up.GetComponent<Button>().enabled = true;
    }
}
