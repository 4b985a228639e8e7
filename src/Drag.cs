/*
 * Lets a mouse-dragged object follow the cursor and then snaps it back to where it started when
 * the button is released. On press it records the offset between the object and the cursor, and
 * stores the start position in the shared GameManager.Instance.is_old_position. Each drag frame
 * moves the object to the cursor plus that offset, and release writes the stored position back.
 * The object's exact name picks extra effects: press starts particles and sounds, tilts some
 * objects with iTween, resizes colliders and hides hand sprites, and release mostly undoes them.
 * The three events let other components react to press, each drag frame and release, in that
 * order.
 */
using UnityEngine;
using System;

// Required BoxCollider
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    // Private varibale
    private Vector3 screenPoint;
    /// <summary>
    /// The object's position minus the cursor's world point at press, so the grabbed point stays
    /// under the cursor instead of the object's centre jumping to it.
    /// </summary>
    private Vector3 offset;
    // The blower's collider before it was pressed, given back on release.
    private Vector3 restCenter, restSize;

    /// <summary>
    /// Raised during OnMouseDown, after the offset and start position are stored and before the
    /// name-specific effects run.
    /// </summary>
    public event Action ActionDownEvent = null;
    /// <summary>
    /// Raised on every OnMouseDrag frame, after the object has already been moved to its new
    /// position.
    /// </summary>
    public event Action ActionMoveEvent = null;
    /// <summary>
    /// Raised at the start of OnMouseUp, while the object is still at its dropped position.
    /// </summary>
    public event Action ActionUpEvent = null;

    // Call when mouse down
    private void OnMouseDown()
    {
        // Example: object at (2, 1) and cursor world point at (1.5, 1) gives an offset of (0.5,
        // 0). When the cursor later reaches (3, 1), OnMouseDrag puts the object at (3.5, 1).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        // Release reads this value back, so the object always returns here no matter where it is
        // dropped.
        GameManager.Instance.is_old_position = gameObject.transform.position;

        if (ActionDownEvent != null)
            ActionDownEvent();
        // Effects are chosen by exact object name. Every name appears in only one branch across
        // the three if-chains, so at most one branch runs per press.
        if (gameObject.transform.name == "fertilizerbag1")
        {
            GameObject.Find("click (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("fertilizer_particle").GetComponent<ParticleSystem>().Play();
            // Tilts the bag to 45 degrees on z over one second with linear easing. Release rotates
            // it back to 0 in the same way.
            iTween.RotateTo(gameObject, iTween.Hash("z", 45, "easetype", iTween.EaseType.linear, "time", 1));
        }
        else if (gameObject.transform.name == "water_bucket")
        {
            GameObject.Find("Hot Sizzling-SoundBible.com-403305607 (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("water_particle").GetComponent<ParticleSystem>().Play();
            // Tilts the opposite way from the fertilizer bag, to -45 degrees. Release turns it
            // back to 0.
            iTween.RotateTo(gameObject, iTween.Hash("z", -45, "easetype", iTween.EaseType.linear, "time", 1));
        }
        else if (gameObject.transform.name == "germ_killer")
        {
            GameObject.Find("spray_particle").GetComponent<ParticleSystem>().Play();
        }
        else if (gameObject.transform.name == "tool_1")
        {
            GameObject.Find("spray (1)").GetComponent<AudioSource>().Play();         
        }
        // A separate chain for the bathing tools. Each one reshapes its own collider while held,
        // and release writes a different fixed shape.
        if (gameObject.transform.name == "saboon")
        {
            // A Vector2 assigned to a Vector3 property converts with z set to 0, so the centre and
            // size here have no depth component.
            GameObject.Find("saboon").GetComponent<BoxCollider>().center = new Vector2(-0.02891883f, -0.02963551f);
            GameObject.Find("saboon").GetComponent<BoxCollider>().size = new Vector2(1.797175f, 1.427214f);
            GameObject.Find("saboonpart").GetComponent<ParticleSystem>().Play();
            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("soap").GetComponent<AudioSource>().Play();
            GameObject.Find("bodypart").GetComponent<ParticleSystem>().Play();
        }
        else if (gameObject.transform.name == "shampo")
        {
            GameObject.Find("shampo").GetComponent<BoxCollider>().center = new Vector3(0.72f, -1.42f, 0.09450817f);
            GameObject.Find("shampo").GetComponent<BoxCollider>().size = new Vector3(0.8703363f,1.640043f,-0.7701776f);
            GameObject.Find("hairpart").GetComponent<ParticleSystem>().Play();
            GameObject.Find("shampoparticle").GetComponent<ParticleSystem>().Play();
            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("shampoSound").GetComponent<AudioSource>().Play();
        }
        else if (gameObject.transform.name == "blour")
        {
            // Unlike the other tools, the blower saves its current collider before shrinking it to
            // zero size. Release restores these saved values rather than writing fixed numbers.
            restCenter = GameObject.Find("blour").GetComponent<BoxCollider>().center;
            restSize = GameObject.Find("blour").GetComponent<BoxCollider>().size;
            GameObject.Find("blour").GetComponent<BoxCollider>().center = new Vector2(0f, 0f);
            GameObject.Find("blour").GetComponent<BoxCollider>().size = new Vector2(0f, 0f);
            GameObject.Find("Steam").GetComponent<ParticleSystem>().Play();
            GameObject.Find("airblurSound").GetComponent<AudioSource>().Play();
        }
        else if (gameObject.transform.name == "towel")
        {
            GameObject.Find("towel").GetComponent<BoxCollider>().center = new Vector3(-0.04607224f, -0.02474022f, 0.1371377f);
            GameObject.Find("towel").GetComponent<BoxCollider>().size = new Vector3(1.587205f,1.996368f,-0.6496043f);
            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("towelpart").GetComponent<ParticleSystem>().Play();
            GameObject.Find("towelSound").GetComponent<AudioSource>().Play();
            GameObject.Find("bodypart").GetComponent<ParticleSystem>().Play();
            GameObject.Find("towelpart").GetComponent<ParticleSystem>().Play();
        }
        else if (gameObject.transform.name == "shower")
        {
            GameObject.Find("shower").GetComponent<BoxCollider>().center = new Vector3(-0.6601977f, -0.2816225f, -0.3393314f);
            GameObject.Find("shower").GetComponent<BoxCollider>().size = new Vector3(1.192389f,1.220404f,0.6786618f);
            GameObject.Find("bodypart").GetComponent<ParticleSystem>().Play();
            GameObject.Find("showerpart").GetComponent<ParticleSystem>().Play();
            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("showerSound").GetComponent<AudioSource>().Play();
        }
        
        // There is no matching branch in OnMouseUp, so the stopped ground particles, the hit
        // particles and btn2's new scale all stay in place after release.
        if(gameObject.transform.name== "tissueObject")
        {
            GameObject.Find("groundpart2").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
            // Scales btn2 to (1, 1, 1) in local space over 0.4 seconds with linear easing.
            iTween.ScaleTo(GameObject.Find("btn2"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.4f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
    }


    // Call when mouse drag
    void OnMouseDrag()
    {
        // Making scrren position        
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // Making ray cast position and making new position of vector
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
        // MOving of moving object
        transform.position = cursorPosition;
        // Fires after the transform update, so listeners read the new position.
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }
    // Call when mouse up
    private void OnMouseUp()
    {
        Cursor.visible = true;
        // Listeners run before the reset below, so they can still see where the object was
        // dropped.
        if (ActionUpEvent != null)
            ActionUpEvent();
        // Returns the object to the position saved at press, whatever the drop point.
        gameObject.transform.position = GameManager.Instance.is_old_position;
        if (gameObject.transform.name == "fertilizerbag1")
        {
            GameObject.Find("fertilizer_particle").GetComponent<ParticleSystem>().Stop();
            // Turns the bag back to upright over one second, undoing the 45-degree tilt from
            // press.
            iTween.RotateTo(gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "time", 1));
            GameObject.Find("click (1)").GetComponent<AudioSource>().Stop();
        }
        else if (gameObject.transform.name == "water_bucket")
        {
            GameObject.Find("Hot Sizzling-SoundBible.com-403305607 (1)").GetComponent<AudioSource>().Stop();
            GameObject.Find("water_particle").GetComponent<ParticleSystem>().Stop();
            iTween.RotateTo(gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "time", 1));
        }
        else if (gameObject.transform.name == "germ_killer")
        {
            GameObject.Find("spray_particle").GetComponent<ParticleSystem>().Stop();
        }
        else if (gameObject.transform.name == "tool_1")
        {
            GameObject.Find("spray (1)").GetComponent<AudioSource>().Stop();
        }

        if (gameObject.transform.name == "saboon")
        {
            GameObject.Find("saboon").GetComponent<BoxCollider>().center = new Vector2(-0.07299845f, 0.01718607f);
            GameObject.Find("saboon").GetComponent<BoxCollider>().size = new Vector2(2.766995f, 2.403055f);
            GameObject.Find("saboonpart").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("soap").GetComponent<AudioSource>().Stop();
            GameObject.Find("bodypart").GetComponent<ParticleSystem>().Stop();
        }
        else if (gameObject.transform.name == "shampo")
        {
            GameObject.Find("shampo").GetComponent<BoxCollider>().center = new Vector3(0.01057022f, 0.04920006f, 0f);
            GameObject.Find("shampo").GetComponent<BoxCollider>().size = new Vector3(1.777918f, 2.520905f,0f);
            GameObject.Find("shampoparticle").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("shampoSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("hairpart").GetComponent<ParticleSystem>().Stop();
        }
        else if (gameObject.transform.name == "blour")
        {
            // Gives the blower back the collider it had before the press zeroed it.
            GameObject.Find("blour").GetComponent<BoxCollider>().center = restCenter;
            GameObject.Find("blour").GetComponent<BoxCollider>().size = restSize;
            GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("airblurSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("hairpart").GetComponent<ParticleSystem>().Stop();
        }
        else if (gameObject.transform.name == "towel")
        {
            // A Vector2 here sets z to 0 for both the centre and the size.
            GameObject.Find("towel").GetComponent<BoxCollider>().center = new Vector2(0f, 0f);
            GameObject.Find("towel").GetComponent<BoxCollider>().size = new Vector2(2.8f, 3.41f);
    
            GameObject.Find("towelpart").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("towelSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("showerSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("bodypart").GetComponent<ParticleSystem>().Stop();
             GameObject.Find("hairpart").GetComponent<ParticleSystem>().Stop();
        }
        else if (gameObject.transform.name == "shower")
        {
            GameObject.Find("shower").GetComponent<BoxCollider>().center = new Vector3(0.3786514f, -0.6734043f, 0f);
            GameObject.Find("shower").GetComponent<BoxCollider>().size = new Vector3(1.614321f, 2.672653f, 0f);
            GameObject.Find("showerpart").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("showerSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("hairpart").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("bodypart").GetComponent<ParticleSystem>().Stop();
        }
    }
}
