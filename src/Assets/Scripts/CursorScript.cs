/*
 * Drives a two-entry keyboard menu: Up, Down, W and S all toggle between the start and quit
 * entries, the pointer object is moved next to the chosen entry each frame, and Return acts on
 * that entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CursorScript : MonoBehaviour
{
    public RectTransform start;
    public RectTransform quit;
    private bool isStart;

    private RectTransform target;

    // Start is called before the first frame update
    void Start()
    {
        isStart = true;
        target = start;
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.S))
        {
            if (isStart)
            {
                target = quit;
                isStart = false;
            } else
            {
                target = start;
                isStart = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Return))
        {
            if (isStart)
            {
                // The same script serves two menus: when the start label reads RETRY it reloads
                // the Main scene, otherwise it begins with the Intro scene.
                if (start.GetComponent<Text>().text == "RETRY")
                {
                    SceneManager.LoadScene("Main");
                }
                else
                {
                    SceneManager.LoadScene("Intro");
                }
            }
            else
            {
                Application.Quit();
            }
        }

        // Places the pointer 25 units left of and 22 units above the selected entry's position.
        transform.position = new Vector3(target.position.x - 25, target.position.y +22, target.position.z);
    }
}
