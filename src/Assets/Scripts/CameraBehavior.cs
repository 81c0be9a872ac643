/*
 * Runs a three-phase camera: it waits two seconds, glides to the arkTarget point at half speed,
 * then follows the ark at a fixed offset. Reaching the target hands control to the player by
 * enabling ArkBehavior movement and showing the first objective.
 */
using UnityEngine;

public class CameraBehavior : MonoBehaviour
{
    private Vector3 distance;
    public float speed;
    public GameObject ark;
    public int follow;
    public Transform arkTarget;
    public Transform mosesTarget;
    private float counter;
    public ArkBehavior arkBehave;
    public ObjectiveScript objectiveScript;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        distance = transform.position - ark.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (follow == 2)
        {
            transform.position = Vector3.Lerp(transform.position, ark.transform.position + distance, speed * Time.deltaTime);
        } else if (follow == 1)
        {
            transform.position = Vector3.Lerp(transform.position, arkTarget.position, Time.deltaTime * speed /2);

            if (transform.position.x - arkTarget.position.x <= 0.1f)
            {
                // The offset is measured again here, so following keeps the arkTarget framing
                // rather than the camera's starting offset taken in Start.
                distance = transform.position - ark.transform.position;
                follow = 2;
                arkBehave.canMove = true;
                objectiveScript.ShowObjective();
            }
        } else if (follow == 0)
        {
            counter += Time.deltaTime;
            if (counter >= 2)
            {
                counter = 0;
                follow = 1;
            }
        }
        
    }
}
