/*
 * Runs a conveyor scene in which a moving "line" object carries six corn cobs past fixed stops,
 * and each stop runs a machine sequence before the belt may move again. Update polls the line's x
 * position and, on entering a stop window, halts its tween, raises count and sets atStation. The
 * player then drives a fixed order of calls: lever_down_pressed, then the "on" button into lamina,
 * then the "arm_on" button into seeds, which re-enables lever_up so lever_Up_pressed can restart
 * the belt. count picks which corn_N object the machine handles. When the line reaches x 38.4,
 * btn_in brings in nxt_btn, and scene_6_next then moves on to the loading scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scene_6 : MonoBehaviour
{
    /// <summary>
    /// atStation is true from a stop until lever_down_pressed consumes it; each stationNDone flag
    /// is set once and never cleared, so every stop fires at most once per scene load.
    /// </summary>
    bool atStation, station1Done, station2Done, station3Done, station4Done, station5Done, station6Done;
    /// <summary>
    /// Only one of the two levers is active at a time; lever_up's Button component is also switched
    /// off during a machine cycle and back on at the end of seeds.
    /// </summary>
    public Button lever_up, lever_down;
    /// <summary>
    /// black_image is turned on at each stop and at the end of seeds, and off by lever_Up_pressed
    /// and by lever_down_pressed at a stop.
    /// </summary>
    public GameObject black_image, corn_anim;
    /// <summary>
    /// count is the number of stops reached so far, 0 to 6; lamina reads it to choose corn_1 to
    /// corn_6, and lever_Up_pressed tests it for 3 to bring in skip_btn.
    /// </summary>
    public int count;

    void Start()
    {
        // The banner drops to y 0.83 in 1 s; the second tween waits 2 s, so the banner holds for 1
        // s and then rises back to y 4.18.
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1)); iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));
        // Fixes the main camera at a 3:2 aspect whatever the screen shape.
        Camera.main.aspect = 1.5f;
        // lever_down appears only once lever_Up_pressed starts the belt.
        lever_down.gameObject.SetActive(false);
        // corn_anim stays hidden until the end of lamina.
        corn_anim.SetActive(false);
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.bottom);
    }
    void Update()
    {
        // Each block is a stop window around one cob position on the belt. The line moves at 3
        // units per second (see lever_Up_pressed), so each window is 1 wide, the travel in the
        // longest frame the engine runs (1/3 s), and no cob passes without stopping.
        if (GameObject.Find("line").transform.position.x > -15.47)
        {
            // The first window also checks station1Done, which is never cleared, so this stop can
            // fire only once, like the others with their own flags.
            if (GameObject.Find("line").transform.position.x < -14.47f && atStation == false && station1Done == false)
            {
                // Only this first window also requires atStation to be false; the later ones test
                // only their own flag. For example, a frame ending at x = -14.9 lies inside -15.47
                // to -14.47, so the stop fires; the bounds are strict, so exactly -15.47 or -14.47
                // does not.
                atStation = true;
                station1Done = true;
                count = count + 1;
                // Stopping the tween freezes line inside the window, so later frames still see it
                // there, but the set flag keeps this block from running again; the belt stays
                // stopped until lever_Up_pressed starts a new MoveTo.
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
        if (GameObject.Find("line").transform.position.x > -7.6f) 
        {
            if (GameObject.Find("line").transform.position.x < -6.6f && station2Done == false)
            {
                // atStation marks that the belt stopped at a cob, which lever_down_pressed uses to
                // pick the machine path. count advances once per stop and picks corn_1 to corn_6 in
                // lamina.
                atStation = true;
                station2Done = true;
                count = count + 1;
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
        if (GameObject.Find("line").transform.position.x > 2.26f)
        {
            if (GameObject.Find("line").transform.position.x < 3.26f && station3Done == false)
            {
                atStation = true;
                station3Done = true;
                count = count + 1;
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
        if (GameObject.Find("line").transform.position.x > 12.40f)
        {
            if (GameObject.Find("line").transform.position.x < 13.40f && station4Done == false)
            {
                atStation = true;
                station4Done = true;
                count = count + 1;
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
        if (GameObject.Find("line").transform.position.x > 22.23f)
        {
            if (GameObject.Find("line").transform.position.x < 23.23f && station5Done == false)
            {
                atStation = true;
                station5Done = true;
                count = count + 1;
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
        if (GameObject.Find("line").transform.position.x > 31.8f)
        {
            if (GameObject.Find("line").transform.position.x < 32.8f && station6Done == false)
            {
                atStation = true;
                station6Done = true;
                count = count + 1;
                iTween.Stop(GameObject.Find("line"));
                black_image.SetActive(true);
            }
        }
    }
    /// <summary>
    /// The belt can be stopped either at a cob (atStation set by Update) or anywhere between cobs.
    /// Only the first case hands control to the machine.
    /// </summary>
    public void lever_down_pressed()
    {
        // Both branches silence the belt sound and play the click; which branch runs depends only
        // on atStation.
        GameObject.Find("conveyer-belt (1)").GetComponent<AudioSource>().Stop();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        if (atStation == true)
        {
            // Clearing atStation consumes the stop, so this branch can run again only after Update
            // reaches the next stop.
            atStation = false;
            lever_up.gameObject.SetActive(true);
            lever_down.gameObject.SetActive(false);
            black_image.SetActive(false);
            // lever_up is shown but its Button is disabled, so the belt cannot restart until seeds
            // re-enables it at the end of the machine cycle.
            lever_up.GetComponent<Button>().enabled = false;
            // Stops bolt_1 to bolt_18; each must exist and be active, since GameObject.Find
            // returns null otherwise and GetComponent on that null would throw.
            for (int i = 1; i < 19; i++)
            {
                GameObject.Find("bolt_" + i).GetComponent<Animator>().enabled = false;
            }
            // Invoke finds on_btn_enabled by name, so that method must keep this exact name for
            // the "on" button to become usable after 1 s.
            Invoke("on_btn_enabled", 1f);
        }
        else
        {
            // In this branch lever_up's Button stays enabled, so the player can restart at once;
            // count is unchanged.
            lever_up.gameObject.SetActive(true);
            lever_down.gameObject.SetActive(false);
            // A stop between cobs only halts the tween; atStation stays false, so the machine is
            // not offered.
            iTween.Stop(GameObject.Find("line"));
            for (int i = 1; i < 19; i++)
            {
                GameObject.Find("bolt_" + i).GetComponent<Animator>().enabled = false;
            }
        }
    }
    public void lever_Up_pressed()
    {
        GameObject.Find("conveyer-belt (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        // count reaches 3 only after the third stop, so skip_btn slides in when the belt restarts
        // after the third machine cycle; the test is exact, so later restarts do not move it
        // again.
        if (count == 3)
        {
            iTween.MoveTo(GameObject.Find("skip_btn"), iTween.Hash("x", 3.4f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
        }
        black_image.SetActive(false);
        lever_up.gameObject.SetActive(false);
        lever_down.gameObject.SetActive(true);
        // A fresh MoveTo at speed 3 follows the Resume, so the time to the end depends on the
        // distance left: from a stop at x = 3 it is (38.4 - 3) / 3, about 11.8 s.
        iTween.Resume(GameObject.Find("line"));
        // btn_in is called when line reaches x = 38.4, past the last stop window at 31.8 to 32.8.
        iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 38.4f, "speed", 3, "easetype", iTween.EaseType.linear, "onComplete", "btn_in", "onCompleteTarget", this.gameObject));
        // Bolt animators run only while the belt moves; btn_in and lever_down_pressed turn them
        // off again.
        for (int i = 1; i < 19; i++)
        {
            GameObject.Find("bolt_" + i).GetComponent<Animator>().enabled = true;
        }
    }
    public void btn_in()
    {
        // GameObject.Find finds only active objects, so the null check also covers a skip_btn that
        // is already inactive.
        if (GameObject.Find("skip_btn") != null) GameObject.Find("skip_btn").SetActive(false);
        // nxt_btn slides to x 4 over 1 s once the belt has reached its end point.
        iTween.MoveTo(GameObject.Find("nxt_btn"), iTween.Hash("x", 4, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
        for (int i = 1; i < 19; i++)
        {
            GameObject.Find("bolt_" + i).GetComponent<Animator>().enabled = false;
        }
    }
    public void scene_6_next()
    {
        GameObject.Find("part_thrd").GetComponent<ParticleSystem>().Play();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        // The 1 s delay lets the part_thrd particles and the click play before the scene changes;
        // hello is found by name.
        Invoke("hello", 1f);
    }
    public void hello()
    {
        // The static SceneNumber keeps the value 7 across the scene load, since statics outlive
        // SceneManager.LoadScene while this object does not.
        LoadingScene.SceneNumber = 7;     SceneManager.LoadScene("LoadingScene"); 
    }
    public void on_btn_enabled()
    {
        // Restores full white, the opposite of the 0.31 grey that lamina applies when it disables
        // the same button.
        GameObject.Find("on").GetComponent<Button>().enabled = true;
        GameObject.Find("on").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
    }

    public void on_btn_pressed()
    {
        GameObject.Find("machine_moving").GetComponent<AudioSource>().Play();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        StartCoroutine(lamina());
    }
    IEnumerator lamina()
    {
        // The "on" button is disabled and greyed first, so a second press cannot start an
        // overlapping run.
        GameObject.Find("on").GetComponent<Button>().enabled = false;
        GameObject.Find("on").GetComponent<Image>().color = new Color(0.31f, 0.31f, 0.31f, 1);
        yield return new WaitForSeconds(0.5f);
        // rad stretches to y scale 3 over 2 s, and the wait below matches that time, so the cob
        // step begins once the stretch ends.
        iTween.ScaleTo(GameObject.Find("rad"), iTween.Hash("y", 3, "easetype", iTween.EaseType.linear, "time", 2));
        yield return new WaitForSeconds(2f);
        // Each branch is the same sequence for corn_N with N = count; a count outside 1 to 6 skips
        // both chains, and only the stand moves and corn_anim run.
        if (count == 1)
        {
            GameObject.Find("corn_1").transform.eulerAngles = new Vector3(0, 0, 0);
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("rad"), iTween.Hash("y", 1, "easetype", iTween.EaseType.linear, "time", 2));
            // Shrinking rad back to 1 and raising the cob to local y 2 run together over 2 s; the
            // 2.5 s wait leaves 0.5 s before the cob is parented to rad.
            iTween.MoveTo(GameObject.Find("corn_1"), iTween.Hash("y", 2, "easetype", iTween.EaseType.linear, "time", 2, "islocal", true));
            yield return new WaitForSeconds(2.5f);
            // Once parented, the cob follows later transforms of rad.
            GameObject.Find("corn_1").transform.parent = GameObject.Find("rad").transform;
        }
        else if (count == 2)
        {
            GameObject.Find("corn_2").transform.eulerAngles = new Vector3(0, 0, 0);
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("rad"), iTween.Hash("y", 1, "easetype", iTween.EaseType.linear, "time", 2));
            iTween.MoveTo(GameObject.Find("corn_2"), iTween.Hash("y", 2, "easetype", iTween.EaseType.linear, "time", 2, "islocal", true));
            yield return new WaitForSeconds(2.5f);
            GameObject.Find("corn_2").transform.parent = GameObject.Find("rad").transform;
        }
        else if (count == 3)
        {
            GameObject.Find("corn_3").transform.eulerAngles = new Vector3(0, 0, 0);
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("rad"), iTween.Hash("y", 1, "easetype", iTween.EaseType.linear, "time", 2));
            iTween.MoveTo(GameObject.Find("corn_3"), iTween.Hash("y", 2, "easetype", iTween.EaseType.linear, "time", 2, "islocal", true));
            yield return new WaitForSeconds(2.5f);
            GameObject.Find("corn_3").transform.parent = GameObject.Find("rad").transform;
        }
        else if (count == 4)
        {
            GameObject.Find("corn_4").transform.eulerAngles = new Vector3(0, 0, 0);
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("rad"), iTween.Hash("y", 1, "easetype", iTween.EaseType.linear, "time", 2));
            iTween.MoveTo(GameObject.Find("corn_4"), iTween.Hash("y", 2, "easetype", iTween.EaseType.linear, "time", 2, "islocal", true));
            yield return new WaitForSeconds(2.5f);
            GameObject.Find("corn_4").transform.parent = GameObject.Find("rad").transform;
        }
        else if (count == 5)
        {
            GameObject.Find("corn_5").transform.eulerAngles = new Vector3(0, 0, 0);
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("rad"), iTween.Hash("y", 1, "easetype", iTween.EaseType.linear, "time", 2));
            iTween.MoveTo(GameObject.Find("corn_5"), iTween.Hash("y", 2, "easetype", iTween.EaseType.linear, "time", 2, "islocal", true));
            yield return new WaitForSeconds(2.5f);
            GameObject.Find("corn_5").transform.parent = GameObject.Find("rad").transform;
        }
        else if (count == 6)
        {
            GameObject.Find("corn_6").transform.eulerAngles = new Vector3(0, 0, 0);
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("rad"), iTween.Hash("y", 1, "easetype", iTween.EaseType.linear, "time", 2));
            iTween.MoveTo(GameObject.Find("corn_6"), iTween.Hash("y", 2, "easetype", iTween.EaseType.linear, "time", 2, "islocal", true));
            yield return new WaitForSeconds(2.5f);
            GameObject.Find("corn_6").transform.parent = GameObject.Find("rad").transform;
        }
        yield return new WaitForSeconds(0.5f);
        // Brings corn-stand and both cutter stands in to x -2.25, -4.25 and 4.25 over 1 s; seeds
        // moves them back out to -5.58, -9.35 and 9.55.
        iTween.MoveTo(GameObject.Find("corn-stand"), iTween.Hash("x", -2.25f, "easetype", iTween.EaseType.linear, "time", 1));
        iTween.MoveTo(GameObject.Find("cutter-stand-left1"), iTween.Hash("x", -4.25f, "easetype", iTween.EaseType.linear, "time", 1));
        iTween.MoveTo(GameObject.Find("cutter-stand-right1"), iTween.Hash("x", 4.25f, "easetype", iTween.EaseType.linear, "time", 1));
        GameObject.Find("machine_moving").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(1f);
        // After the 1 s move the handled cob is hidden; once inactive, GameObject.Find no longer
        // finds it, and count never returns to the same value.
        if (count == 1)
        {
            GameObject.Find("corn_1").SetActive(false);
        }
        else if (count == 2)
        {
            GameObject.Find("corn_2").SetActive(false);
        }
        else if (count == 3)
        {
            GameObject.Find("corn_3").SetActive(false);
        }
        else if (count == 4)
        {
            GameObject.Find("corn_4").SetActive(false);
        }
        else if (count == 5)
        {
            GameObject.Find("corn_5").SetActive(false);
        }
        else if (count == 6)
        {
            GameObject.Find("corn_6").SetActive(false);
        }
        // corn_anim is shown and arm_on enabled, handing control to arm_1_pressed; from the first
        // wait to here the coroutine takes 0.5 + 2 + 0.5 + 2.5 + 0.5 + 1 = 7 s.
        corn_anim.SetActive(true);
        GameObject.Find("arm_on").GetComponent<Button>().enabled = true;
        GameObject.Find("arm_on").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
    }
    public void arm_1_pressed()
    {
        GameObject.Find("machine_moving").GetComponent<AudioSource>().Play();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        StartCoroutine(seeds());
    }
    IEnumerator seeds()
    {
        // arm_on is greyed and disabled like "on" in lamina, and only lamina enables it again, so
        // this cycle runs once per stop.
        GameObject.Find("arm_on").GetComponent<Button>().enabled = false;
        GameObject.Find("arm_on").GetComponent<Image>().color = new Color(0.31f, 0.31f, 0.31f, 1);
        // The corn_anim and cutter animators and both seed emitters run together for the 5.05 s
        // wait.
        corn_anim.GetComponent<Animator>().enabled = true;
        GameObject.Find("cutter-right").GetComponent<Animator>().enabled = true;
        GameObject.Find("cutterleft").GetComponent<Animator>().enabled = true;
        GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("seed_particle_2").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(5.05f);
        GameObject.Find("effectsPartical").GetComponent<ParticleSystem>().Play();
        GameObject.Find("click_5 (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();
        corn_anim.GetComponent<Animator>().enabled = false;
        GameObject.Find("cutter-right").GetComponent<Animator>().enabled = false;
        GameObject.Find("cutterleft").GetComponent<Animator>().enabled = false;
        GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Stop();
        // seed_particle is stopped while seed_particle_2 is only paused, so its live particles
        // stay frozen on screen.
        GameObject.Find("seed_particle_2").GetComponent<ParticleSystem>().Pause();
        GameObject.Find("machine_moving").GetComponent<AudioSource>().Stop();

        yield return new WaitForSeconds(1f);

        // corn_anim's animator runs for one more 0.1 s step before the object is hidden, after the
        // 1 s pause.
        corn_anim.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        corn_anim.GetComponent<Animator>().enabled = false;
        corn_anim.SetActive(false);
        iTween.MoveTo(GameObject.Find("corn-stand"), iTween.Hash("x", -5.58f, "easetype", iTween.EaseType.linear, "time", 1));
        iTween.MoveTo(GameObject.Find("cutter-stand-left1"), iTween.Hash("x", -9.35f, "easetype", iTween.EaseType.linear, "time", 1));
        iTween.MoveTo(GameObject.Find("cutter-stand-right1"), iTween.Hash("x", 9.55f, "easetype", iTween.EaseType.linear, "time", 1));
        // This is the only place that re-enables lever_up's Button after a stop at a cob, so
        // lever_Up_pressed works again about 6.15 s after arm_on was pressed.
        black_image.SetActive(true);
        lever_up.GetComponent<Button>().enabled = true;
    }
}
