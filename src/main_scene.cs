/*
 * Drives the title screen. When the scene starts, it clears the shared GameManager counters and
 * flags, fixes the camera to a 3:2 aspect and plays a staggered set of iTween entrances. Two
 * self-restarting coroutines animate the character's eyes and mouth for as long as this object
 * lives. The button handler plays effects and, three seconds later, loads the scene named
 * LoadingScene. Each object is reached by GameObject.Find on its scene name, so renaming one in
 * the scene breaks the matching call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class main_scene : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
        GameManager.Instance.dig_count = 0;
        GameManager.Instance.fill_count = 0;
        GameManager.Instance.wash_count = 0;
        GameManager.Instance.corn_count = 0;
        GameManager.Instance.p1 = false;
        GameManager.Instance.p2 = false;
        GameManager.Instance.p3 = false;
        GameManager.Instance.p4 = false;
        GameManager.Instance.p5= false;
        GameManager.Instance.p6= false;
        GameManager.Instance.enter_loop = false;
        GameManager.Instance.a = false;
        GameManager.Instance.b = false;
        GameManager.Instance.c = false;
        GameManager.Instance.bug_bool = false;
        GameManager.Instance.spray_collider = false;

        // Forces a 3:2 view whatever the screen's real shape.
        Camera.main.aspect = 1.5f;
        StartCoroutine(eyes());
        StartCoroutine(mouth());

        // Entrances are staggered by delay: salt moves during 0–2 s, oil 2–4 s, pepper 4–6 s, the
        // character 3–5 s and the button 5–6 s.
        iTween.MoveTo(GameObject.Find("salt_machine"), iTween.Hash("y", 2.3f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
        iTween.MoveTo(GameObject.Find("oil_machine"), iTween.Hash("y", 2.3f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2, "delay", 2));
        iTween.MoveTo(GameObject.Find("peper_machine"), iTween.Hash("y", 2.3f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2, "delay", 4));

        iTween.RotateBy(GameObject.Find("text"), iTween.Hash("z", 180, "easetype", iTween.EaseType.easeInOutCirc, "looptype", iTween.LoopType.pingPong));
        // The onComplete string must match stop_itween exactly; after the 2 s scale it ends the
        // looping rotation started above.
        iTween.ScaleTo(GameObject.Find("text"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 2, "easetype", iTween.EaseType.linear, "onComplete", "stop_itween", "onCompleteTarget", gameObject));

        iTween.MoveTo(GameObject.Find("character"), iTween.Hash("y", -2.3f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2, "delay", 3));
        iTween.MoveTo(GameObject.Find("Button"), iTween.Hash("y", -1f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 5));
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    public void stop_itween()
    {
        // Stop clears every tween on text, including the ping-pong rotation, before turning it
        // back upright.
        iTween.Stop(GameObject.Find("text"));
        iTween.RotateTo(GameObject.Find("text"), iTween.Hash("rotation", new Vector3(0f, 0, 0f)));
    }

    /// <summary>
    /// Lowers the closed-eyes sprite after 1 s and raises it again 2 s later, then restarts itself,
    /// so one cycle takes 3 s.
    /// </summary>
    IEnumerator eyes()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("closeEyes").GetComponent<SpriteRenderer>().sortingOrder = -1;
        yield return new WaitForSeconds(2f);
        GameObject.Find("closeEyes").GetComponent<SpriteRenderer>().sortingOrder = 11;
        StartCoroutine(eyes());
    }

    /// <summary>
    /// Every 4.5 s, brings the open mouth and the sprite named 3 to the front for 1 s while
    /// swinging the hand to 8.6 local z. It then sends them back and swings the hand to -7.21.
    /// </summary>
    IEnumerator mouth()
    {
        yield return new WaitForSeconds(3.5f);
        GameObject.Find("open-mouth").GetComponent<SpriteRenderer>().sortingOrder = 23;
        GameObject.Find("3").GetComponent<SpriteRenderer>().sortingOrder = 24;
        iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", 8.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1f);
        GameObject.Find("open-mouth").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find("3").GetComponent<SpriteRenderer>().sortingOrder = -24;
        iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", -7.21f, "easetype", iTween.EaseType.linear, "islocal", true));
        StartCoroutine(mouth());
    }

    public void main_scene_next()
    {
        GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();
        // Disabling the Button component blocks further clicks during the 3 s wait, so the load is
        // queued only once.
        GameObject.Find("Button").GetComponent<Button>().enabled = false;
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        // Invoke looks up hello by name, so renaming that method stops the scene change.
        Invoke("hello", 3f);
    }

    public void hello()
    {
        // Single mode unloads this scene, so the value is kept in the static field set first.
        LoadingScene.SceneNumber = 1;
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);
    }

    /// <summary>
    /// Opens the game's store page through the platform's URL handler.
    /// </summary>
    public void rate_us()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.valbenix.popcorn.factory.cooking.game");
    }

    /// <summary>
    /// Opens the publisher's store listing.
    /// </summary>
    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=valbenix");
    }
}
