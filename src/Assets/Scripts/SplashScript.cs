using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        StartCoroutine(GoToMainMenu());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator GoToMainMenu()
    {
        // The splash shows for 4 seconds before the menu loads. The coroutine stops if this object
        // is destroyed first.
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene("Menu");
    }
}
