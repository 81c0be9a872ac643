/*
 * Moves a soldier toward the player while the player is within range, and damages the
 * PowerScript's hp when close. The first hit lands 0.5 s after closing in, and later hits come
 * every 2 s. The object removes itself once soldierMesh has been destroyed.
 */
using UnityEngine;

public class SoldierScript : MonoBehaviour
{
    private Transform player;
    private float distance;
    public float range;
    public PowerScript arkBehave;
    public float speed;
    public bool isAttack;
    public int damage;
    private float counter;
    private bool firstAttack;

    public bool isAlive;
    public GameObject soldierMesh;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (soldierMesh == null)
        {
            Destroy(gameObject);
        }

        // The player is looked up by tag every frame; beyond range neither branch below runs, so
        // isAttack keeps its last value.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        distance = Vector3.Distance(transform.position, player.position);

        if (distance <= range && distance >= 3.4f)
        {
            transform.LookAt(player.position);
            transform.position += transform.forward * speed * Time.deltaTime;
            isAttack = false;
            firstAttack = true;
        }
        else if (distance<3.4f)
        {
            isAttack = true;
        }

        if (isAttack)
        {
            counter += Time.deltaTime;

            // firstAttack is set again on each frame spent chasing, so backing out past 3.4 and
            // closing in again restarts with the quicker 0.5 s hit.
            if (firstAttack && counter >= .5f && arkBehave.hp > 0)
            {
                counter = 0;
                firstAttack = false;
                arkBehave.hp -= damage;

                Debug.Log(gameObject.name + " " + isAlive);
            }

            if (counter >= 2 && arkBehave.hp > 0)
            {
                counter = 0;
                arkBehave.hp -= damage;

                Debug.Log(gameObject.name + " " + isAlive);
            }
        }
    }
}
