using UnityEngine;
using UnityEngine.UI;

public class RockTriggerScript : MonoBehaviour
{
    public Rigidbody[] wall;

    public bool hasPushed;
    public GameObject dialogBox;
    public Image character;
    public Text dialog;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // PowerScript sets this after a push. Removing the trigger means the same wall cannot be
        // pushed again.
        if (hasPushed)
        {
            Destroy(gameObject);
            hasPushed = false;
        }
    }
}
