/*
 * Shows a timed objective banner: ShowObjective turns the box on and sets its text, and Update
 * hides it again after 2.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveScript : MonoBehaviour
{
    public GameObject objectBox;
    public Text objective;
    public int objectiveNum;
    private float counter;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (objectBox.activeSelf)
        {
            counter += Time.deltaTime;
            if (counter>=2.5f)
            {
                counter = 0;
                objectBox.SetActive(false);
            }
        }
    }

    public void ShowObjective()
    {
        objectBox.SetActive(true);
        switch (objectiveNum)
        {
            case 0:
                objective.text = "OBJECTIVE: Go and meet Moses.";
                break;
        }
        // Only objective 0 has text, so later calls show the box again with whatever text it last
        // held.
        objectiveNum++;
    }
}
