/*
 * Moves one circle, lets the player tap it, and spreads activation to circles it touches. Update
 * bounces the heading off fixed bounds and moves the circle unless active; checkdistance grows an
 * active circle, awards points once, parks it off screen after 2 seconds and destroys and counts
 * it 2 seconds later. Touch handlers activate inactive circles and refill the shared livetime.
 */
using UnityEngine;

public class randommove : MonoBehaviour
{
	public GameObject GameManager;
	GameManager GameManagerscript;
	public GameObject deadCircle;
	public GameObject Maingamemanager;
	maingamemanager mainmanagerscript;
	Transform otherposition;
	float distance;
	public bool attacck;
	randommove otherattack;
	randommove othercircleout;
	float angle = 1;
	public float speed = 4.48f;
	float leavetime = 2.0f;
	float currenttime = 0;
	int thisobjectnumberinarray;
	bool addscore = true;	
	bool circleout = false;
    float destroytime = 2.0f;
    int direction;
    SpriteRenderer colorrender;
    public AudioClip m_ripple;
    AudioSource m_audio;
	
	// Use this for initialization
	void Start () {
        m_audio = GetComponent<AudioSource>();
        colorrender = GetComponent<SpriteRenderer>();
        colorrender.color = new Color(Random.Range(0, 100) / 100.0f, Random.Range(0, 100) / 100.0f, 
            Random.Range(0, 100) / 100.0f, 1.0f);
        // Picks a quadrant, 0 to 3, and a heading of 30 to 59 degrees inside it, so motion never
        // follows an axis.
        direction = Random.Range(0, 4);
        if (direction == 0)
        {
            angle = Random.Range(30, 60);
        }
        else if (direction == 1)
        {
            angle = Random.Range(120, 150);
        }
        else if (direction == 2)
        {
            angle = Random.Range(210, 240);
        }
        else if (direction == 3)
        {
            angle = Random.Range(300, 330);
        }
        GameManager = GameObject.Find("Main Camera");
        GameManagerscript = GameManager.GetComponent<GameManager>();
		Maingamemanager = GameObject.Find ("gamemanager");
		mainmanagerscript = Maingamemanager.GetComponent<maingamemanager>();
	}
	
	// Update is called once per frame
	void Update () {
        // Circles removed here by the fail screen are not counted in destroycircle.
        if (mainmanagerscript.cleanremaincircle)
        {
            Vector3 tempposition = transform.position;
            tempposition.x = -3000;
            tempposition.y = -100;
            transform.position = tempposition;
            Destroy(gameObject);
        }
        float testx = transform.position.x;
        float testy = transform.position.y;
        if (testy > 865)
		{
			// Top and bottom bounces flip the vertical part of the heading: 45 becomes 135 and 210
			// becomes 330.
			angle = angle >= 180 ? 180 + (360 - angle) : 180 - angle;
		}
		if (testy < -680)
		{
			angle = angle >= 180 ? 180 + (360 - angle) : 180 - angle;
		}
		if (testx > 465)
		{
			// Side bounces turn angle into 360 - angle, flipping the horizontal part, so 45
			// becomes 315.
			angle = angle >= 270 ? 360 - angle : 360 - angle;
		}
		if (testx < -465)
		{
			angle = angle >= 90 ? 360 - angle : 360 - angle;
		}

		if (!attacck)
		{
			transform.eulerAngles = new Vector3(0, 0, angle);
			transform.Translate (0, speed, 0, Space.Self);
		}
		checkdistance ();

	}

	void OnMouseDown(){
		// oneclick is shared by every circle, so only a level's first tap counts until
		// maingamemanager re-arms it.
		if (mainmanagerscript.oneclick) {
            if (attacck)
            {
                attacck = false;
            }
            else
            {
                attacck = true;
                m_audio.PlayOneShot(m_ripple);
            }
			mainmanagerscript.oneclick = false;
		}
	}

	void checkdistance(){
		if (attacck) {
			Vector3 tempscale = transform.localScale;
			// Growth per frame falls with level: 2.39 at level 1, 0.3 at level 20.
			tempscale.x += 2.5f - mainmanagerscript.gamelevel * 0.11f;
			tempscale.y += 2.5f - mainmanagerscript.gamelevel * 0.11f;
			mainmanagerscript.circleactive = true;

			transform.localScale = tempscale;

			leavetime -= Time.deltaTime;


			if (addscore) {
				GameManager.GetComponent<GameManager>().AddScore();
				addscore = false;
			}

		}
		if (leavetime < 0) {
			attacck = false;
			Vector3 tempPosition = transform.position;
			tempPosition.x = -3000;
			tempPosition.y = -100;
			transform.position = tempPosition;
			destroytime -= Time.deltaTime;


		}

		if (destroytime < 0) {
			Destroy (gameObject);
			mainmanagerscript.destroycircle++;
		}


	}
	void OnTriggerEnter2D(Collider2D other)
	{
        if (attacck) {
            otherattack = other.GetComponent<randommove>();
            if (!otherattack.attacck)
            {
                otherattack.attacck = true;
                // Each newly hit circle refills the shared timer, so livetime runs out only after
                // livetimerecord seconds without a hit.
                mainmanagerscript.livetime = mainmanagerscript.livetimerecord;
                m_audio.PlayOneShot(m_ripple);
            }
        }
    }

	/// <summary>
	/// Catches circles already overlapping when this one becomes active, which OnTriggerEnter2D
	/// would miss.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if (attacck) {
			otherattack = other.GetComponent<randommove> ();
			if (!otherattack.attacck) {
				otherattack.attacck = true;
				mainmanagerscript.livetime = mainmanagerscript.livetimerecord;
                m_audio.PlayOneShot(m_ripple);
            }
        }
    }
}
