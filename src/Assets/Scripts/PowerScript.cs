/*
 * Handles the ark's three powers, the MP and HP bars, and the tutorial prompts. Keys 1 to 3 pick a
 * power and E uses it: clearing water needs a WaterTriggerScript region entered through
 * OnTriggerEnter, pushing a wall needs a RockTriggerScript region, and fire needs only MP. MP
 * regenerates below 100, both bars are rescaled every frame, and HP at or below zero, which
 * SoldierScript reduces, loads the Over scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PowerScript : MonoBehaviour
{
    public enum Powers
    {
        CROSS_WATER,
        FORCE_FIRE,
        FORCE_PUSH
    }

    public Powers activePower;
    public bool onTrigger;
    private WaterTriggerScript trigger;
    private RockTriggerScript triggerRock;
    public float strength;
    public GameObject rockParticles;
    public bool isTutor;
    public Image powerIcon;
    public Sprite waterIcon;
    public Sprite wallIcon;
    public Sprite fireIcon;
    public Image hpBar;
    public Image mpBar;
    public int mp;
    public int hp;

    // Start is called before the first frame update
    void Start()
    {
        // This is the ratio of the bar's starting x scale to the starting mp: a scale of 1 and mp
        // of 100 give 0.01, so mp 50 later draws the bar at half width. A starting mp of 0 would
        // make the ratio infinite.
        mpRatio = mpBar.rectTransform.localScale.x / mp;
    }

    public float mpRatio;
    private float mpRecover;

    public GameObject fireball;
    public Transform fireballTarget;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            activePower = Powers.CROSS_WATER;
            powerIcon.sprite = waterIcon;
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            activePower = Powers.FORCE_PUSH;
            powerIcon.sprite = wallIcon;
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            activePower = Powers.FORCE_FIRE;
            powerIcon.sprite = fireIcon;
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            if (activePower == Powers.CROSS_WATER && mp >= 30 && trigger != null && onTrigger)
            {
                trigger.isDisappearing = true;
                onTrigger = false;
                trigger = null;
                mp -= 30;
                // Setting mpRecover to -5 delays regeneration, so it takes 5.5 s instead of 0.5 s
                // to reach 0.5 and restore the first point.
                mpRecover = -5;
            } else if (activePower == Powers.FORCE_PUSH && onTrigger && triggerRock != null && mp >= 100)
            {
                rockParticles.GetComponent<ParticleSystem>().Play();

                foreach (Rigidbody item in triggerRock.wall)
                {
                    item.AddForce(new Vector3(-1, 1, 0) * strength);
                }

                // hasPushed makes the RockTriggerScript destroy its own object on its next Update.
                triggerRock.hasPushed = true;
                onTrigger = false;

                triggerRock.dialogBox.SetActive(false);

                mp = 0;
                triggerRock = null;
                mpRecover = -5;
            } else if (activePower == Powers.FORCE_FIRE && mp>=20)
            {
                Instantiate(fireball, fireballTarget.position, transform.rotation);
                mp -= 20;
            }
        }

        // Adds 1 MP every 0.5 s, which is 2 per second, so refilling from 0 to 100 takes about 50
        // s, plus 5 s after a reset to -5.
        if (mp<100)
        {
            mpRecover += Time.deltaTime;
            if (mpRecover >= .5f)
            {
                mpRecover = 0;
                mp += 1;
            }
        }

        mpBar.rectTransform.localScale = new Vector2(mp*mpRatio, 1);
        hpBar.rectTransform.localScale = new Vector2(hp * mpRatio, 1);

        if (hp<=0)
        {
            SceneManager.LoadScene("Over");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("WaterTrigger"))
        {
            onTrigger = true;
            trigger = other.gameObject.GetComponent<WaterTriggerScript>();

            if (isTutor)
            {
                trigger.dialog.text = "Press 'E' to use the Ark Power near bodies of water to make them disappear (Number 1 on your keyboard).";
                trigger.dialogBox.SetActive(true);
            }
        } else if (other.CompareTag("RockTrigger"))
        {
            onTrigger = true;
            triggerRock = other.gameObject.GetComponent<RockTriggerScript>();

            if (isTutor)
            {
                triggerRock.dialog.text = "Press number 2 on your keyboard to select the power to destroy walls then press 'E'.";
                triggerRock.dialogBox.SetActive(true);
            }
        } else if (other.CompareTag("EnemyTrigger"))
        {
            // Enemy regions store a RockTriggerScript only for its dialog and do not set
            // onTrigger.
            triggerRock = other.gameObject.GetComponent<RockTriggerScript>();

            if (isTutor)
            {
                triggerRock.dialog.text = "Enemies! Press number 3 to select the Fire power then press 'E' to shoot.";
                triggerRock.dialogBox.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Leaving any power region closes whichever dialog is open and clears both references, so
        // E does nothing that depends on a region until another region is entered.
        if (other.CompareTag("WaterTrigger") || other.CompareTag("RockTrigger") || other.CompareTag("EnemyTrigger"))
        {
            if (trigger != null)
            {
                trigger.dialogBox.SetActive(false);
            }

            if (triggerRock != null)
            {
                triggerRock.dialogBox.SetActive(false);
            }

            onTrigger = false;
            trigger = null;
            triggerRock = null;
        }
    }
}
