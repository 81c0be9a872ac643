/*
 * Plays the intro cutscene as a state machine on the float state, with one shared counter that
 * each timed step resets when it leaves. It holds the ui1 title for 5 s, walks this object in
 * three timed legs with the walking animation on, and cuts the camera to the air view while the
 * ufo moves and bp descends. It then cuts to the ground view and on to camera2 as bp3 rises, shows
 * ui2 and a closing caption, and loads the Main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IntroScript : MonoBehaviour
{
    private float counter;
    public Animator mosesAnim;
    public float state;
    public GameObject ufo;
    public GameObject ground;
    public GameObject air;
    public Transform camera;
    public Transform bp;
    public GameObject bp2;
    public GameObject bp3;
    public GameObject camera2;
    public GameObject ui1;
    public GameObject ui2;
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        // 99 is the opening title-card state; the rest of the sequence is numbered from 0.
        state = 99;
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (state == 99)
        {
            counter += Time.deltaTime;
            if (counter >= 5)
            {
                counter = 0;
                ui1.SetActive(false);
                state = 0;
            }
        }


        // This is a plain if, not else-if, so the frame that leaves state 99 also runs state 0 and
        // adds that frame's time to the freshly reset counter.
        if (state == 0)
        {
            counter += Time.deltaTime;
            if (counter >= 2)
            {
                counter = 0;
                transform.rotation = Quaternion.Euler(new Vector3(90, 270, 0));
                mosesAnim.SetBool("isWalking", true);
                state = 1;
            }
        } else if (state == 1)
        {
            counter += Time.deltaTime;
            // Each frame moves a fixed 0.1 units for 1.3 seconds, so at 60 frames per second that
            // is about 78 frames, roughly 7.8 units.
            transform.Translate(new Vector3(0, 0.1f, 0));
            if (counter >= 1.3f)
            {
                counter = 0;
                transform.rotation = Quaternion.Euler(new Vector3(90, 90, 0));
                state = 2;
            }
        } else if (state == 2)
        {
            counter += Time.deltaTime;
            transform.Translate(new Vector3(0, 0.1f, 0));
            if (counter >= 2.6f)
            {
                counter = 0;
                transform.rotation = Quaternion.Euler(new Vector3(90, 270, 0));
                state = 3;
            }
        } else if (state == 3)
        {
            counter += Time.deltaTime;
            transform.Translate(new Vector3(0, 0.1f, 0));
            if (counter >= 2.4f)
            {
                counter = 0;
                state = 4;
            }
        } else if (state == 4)
        {
            // States 4 and 5 each last exactly one frame: the first jumps the camera to the air
            // viewpoint, the second stops the walk and turns this object to yaw 180.
            camera.position = air.transform.position;
            state = 5;
        }else if (state == 5)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            mosesAnim.SetBool("isWalking", false);
            state = 6;
        }else if (state == 6)
        {
            counter += Time.deltaTime;
            ufo.transform.Translate(new Vector3(0.6f, 0, 0));
            // For the first 1.5 s only the ufo moves; from then until the counter passes 4, bp is
            // shown and moved down 0.8 units per frame alongside it.
            if (counter >= 1.5f)
            {
                bp.gameObject.SetActive(true);
                bp.transform.Translate(new Vector3(0, -0.8f, 0));
                if (counter > 4)
                {
                    counter = 0;
                    state = 7;
                }
            }
        } else if (state == 7)
        {
            camera.position = ground.transform.position;
            bp2.SetActive(true);
            counter += Time.deltaTime;
            // At 2 s the object turns to yaw 90; at 4 s the view switches from camera to camera2
            // and bp3 replaces bp2.
            if (counter >= 2)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                if (counter >= 4)
                {
                    camera.gameObject.SetActive(false);
                    camera2.SetActive(true);

                    counter = 0;
                    state = 8;

                    bp3.SetActive(true);
                    bp2.SetActive(false);
                }
            }
        } else if (state == 8)
        {
            // This step has no timer: bp3 rises 0.05 per frame until its y exceeds -0.7, so how
            // long it takes depends on where bp3 starts.
            if (bp3.transform.position.y <= -.7f)
            {
                bp3.transform.Translate(new Vector3(0, 0.05f, 0));
            } else
            {
                state = 9;
            }
        } else if (state == 9)
        {
            counter += Time.deltaTime;
            if (counter >= 2)
            {
                counter = 0;
                ui2.SetActive(true);
                state = 10;
            }
        } else if (state == 10)
        {
            counter += Time.deltaTime;
            if (counter >= 3)
            {
                counter = 0;
                ui2.SetActive(false);
                state = 11;
            }
        } else if (state == 11)
        {
            counter += Time.deltaTime;
            if (counter >= 2)
            {
                counter = 0;
                // Reuses ui1, the opening title panel, with new text for the closing caption
                // before Main loads 5 s later.
                text.text = "MOSES and the HIGH PRIESTS then started making the ULTIMATE WEAPON: the ARK!";
                ui1.SetActive(true);
                state = 12;
            }
        } else if (state == 12)
        {
            counter += Time.deltaTime;
            if (counter >= 5)
            {
                counter = 0;
                SceneManager.LoadScene("Main");
            }
        }

    }
}
