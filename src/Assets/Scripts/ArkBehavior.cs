/*
 * Drives the player-controlled ark: each frame it reads W/S/A/D or the arrow keys to move and turn
 * it, and it blocks forward motion while the ark touches a Barrier or Enemy collider. Movement
 * runs only while canMove is true, and CameraBehavior sets it true after its intro pan. Entering a
 * ReachTarget trigger freezes the ark, turns Moses to face it, shows the closing message and
 * starts a three-second timer that loads the Thanks scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ArkBehavior : MonoBehaviour
{
    public float speed;
    public float rotationSpeed;

    public GameObject ark;

    private bool canMoveForward;
    public bool canMove;
    public GameObject moses;
    public GameObject box;
    public Text text;

    private float counter;

    private bool end;

    // Start is called before the first frame update
    void Start()
    {
        canMoveForward = true;
    }

    // Update is called once per frame
    void Update()
    {
        // This runs before the canMove check so the countdown still advances after the trigger has
        // frozen movement.
        if (end)
        {
            counter += Time.deltaTime;
            if (counter>=3)
            {
                SceneManager.LoadScene("Thanks");
            }
        }

        if (!canMove)
        {
            return;
        }

        // Only forward motion is gated by canMoveForward; backing away with S or Down stays
        // possible, and that is how the ark leaves a blocking contact.
        if ((Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) && canMoveForward)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(Vector3.back * speed * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(new Vector3(0, -rotationSpeed, 0) * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            transform.Rotate(new Vector3(0, rotationSpeed, 0) * Time.deltaTime);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("ReachTarget"))
        {
            canMove = false;
            moses.transform.LookAt(transform.position);
            text.text = "Good job. Now let's conquer some kingdoms. They won't know what hit them!";
            box.SetActive(true);
            end = true;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Barrier") || collision.collider.CompareTag("Enemy"))
        {
            canMoveForward = false;
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.collider.CompareTag("Barrier") || collision.collider.CompareTag("Enemy"))
        {
            canMoveForward = true;
        }
    }
}
