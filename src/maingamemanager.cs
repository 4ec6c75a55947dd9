/*
 * Spawns each level's circles and decides when a level is cleared. When GameManager sets
 * gamestart, Update calls initialgame to instantiate random circle prefabs at random positions.
 * Each circle increments destroycircle when it finishes; once that equals circlenumber the level
 * advances and GameManager's Start button returns. livetime counts down only while circleactive is
 * set, and a negative value makes GameManager show the fail screen.
 */
using UnityEngine;

public class maingamemanager : MonoBehaviour
{   
    public GameObject[] otherCircle;
    public Transform m_circle1;
    public Transform m_circle2;
    public Transform m_circle3;
    public Transform m_circle4;
    int circlecolor;
    protected Transform m_transform;
    public GameObject GameManager;
    GameManager GameManagerscript;
    bool gamestart;
    public int destroycircle;
    public int gamelevel;
    public float livetime;
    public bool circleactive;
    public bool cleanremaincircle;
    public int circlenumber = 8;
    /// <summary>
    /// Level n spawns 2n - 1 circles; the length of 20 is also GameManager's test for completion.
    /// </summary>
    public int[] everystagecirclenumber = { 1,3,5,7,9,11,13,15,17,19,21,23,25,27,29,31,33,35,37,39 };
    public float livetimerecord = 6.0f;
    public bool oneclick = true;
    void Start ()
    {
        livetime = livetimerecord;
        GameManager = GameObject.Find ("Main Camera");
        GameManagerscript = GameManager.GetComponent<GameManager>();
        gamelevel = 1;
    }


	void Update ()
    {
        if (GameManagerscript.gamestart)
        {
            // A Start pressed on the frame level 20 is cleared arrives at level 21, which has no
            // circles to spawn.
            if (gamelevel <= everystagecirclenumber.Length)
                initialgame();
            GameManagerscript.gamestart = false;
        }
        // Clearing hasBeenPressed and setting oneclick re-arm the Start button and the single tap
        // per level.
        if (destroycircle == circlenumber)
        {
            GameManagerscript.hasBeenPressed = false;
            circleactive = false;
            livetime = livetimerecord;
            destroycircle = 0;
            gamelevel+= 1;
            oneclick = true;
        }
        if (circleactive)
        {
            // circleactive is set by a tapped circle, so the timer runs only after the first tap.
            livetime -= Time.deltaTime;
        }
	}
    void initialgame()
    {
        GameManagerscript.firststart = false;
        circlenumber = everystagecirclenumber[gamelevel - 1];
        for (int a = 1; a <= everystagecirclenumber[gamelevel - 1]; a++)
        {
            // The int Random.Range excludes its maximum, so this picks 1 to 4, one per prefab.
            circlecolor = Random.Range(1, 5);

            m_transform = transform;
            Vector3 temptransform = m_transform.position;
            temptransform.x = Random.Range(-450, 450);
            temptransform.y = Random.Range(-500, 850);
            m_transform.position = temptransform;

            if (circlecolor == 1)
            {
                Instantiate(m_circle1, m_transform.position, Quaternion.identity);
            }
            if (circlecolor == 2)
            {
                Instantiate(m_circle2, m_transform.position, Quaternion.identity);
            }
            if (circlecolor == 3)
            {
                Instantiate(m_circle3, m_transform.position, Quaternion.identity);
            }
            if (circlecolor == 4)
            {
                Instantiate(m_circle4, m_transform.position, Quaternion.identity);
            }
        }
    }
    
}
