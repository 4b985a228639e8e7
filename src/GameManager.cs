/*
 * Holds game state shared by the scripts as one lazily created object; it is not a component. The
 * first read of Instance creates it and loads level, pool and health from PlayerPrefs. All other
 * fields keep their initial values, and nothing in this file writes them back to PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager
{
    private static GameManager instance;

    public int charval = 0;
    public int level;
    public int pool;
    public int count;
    public int levelcount;
    public int val = 2;
    public int val1;
    public int val2;
    public int value;
    public int health = 1;

    public int dig_count;
    public int fill_count;
    public int wash_count;
    public int corn_count;

    public bool p1;
    public bool p2;
    public bool p3;
    public bool p4;
    public bool p5;
    public bool p6;

    public bool enter_loop = false;

    public bool a = false;
    public bool b = false;
    public bool c = false;

    public bool bug_bool;

    
   


    public bool spray_collider;
    public Vector3 is_old_position;
    /// <summary>
    /// The private constructor means the object can only be obtained through Instance.
    /// </summary>
    private GameManager() { }

    public List<int> listofcount = new List<int>();


    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
                // Start runs after the field is assigned, so its reads of Instance return this
                // same object instead of creating another one.
                instance.Start();
            }

            return instance;
        }
    }

    void Start()
    {
        // With no default given, GetInt returns 0 when the key has never been saved.
        Instance.level = PlayerPrefs.GetInt("level");
        Instance.pool = PlayerPrefs.GetInt("pool");
        // A fresh install has no saved health, so it reads the default of 1.
        Instance.health = PlayerPrefs.GetInt("health", 1);

    }
}
