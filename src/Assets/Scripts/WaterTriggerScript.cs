/*
 * Clears a body of water once PowerScript sets isDisappearing: the particles are shown, the water
 * shrinks toward zero, and once x falls below 0.2 the water, its collider, the dialog and this
 * trigger are removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterTriggerScript : MonoBehaviour
{
    public GameObject water;
    public GameObject waterCollider;
    public GameObject waterParticles;
    public bool isDisappearing;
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
        if (!isDisappearing)
        {
            return;
        }

        waterParticles.SetActive(true);

        // A Lerp by 0.8 times deltaTime each frame shrinks the scale roughly like e^(-0.8t), so a
        // scale of 1 falls below 0.2 after about 2 seconds.
        water.transform.localScale = Vector3.Lerp(water.transform.localScale, Vector3.zero, Time.deltaTime*.8f);

        if (water.transform.localScale.x<.2f)
        {
            Destroy(water);
            Destroy(waterCollider);
            waterParticles.GetComponent<ParticleSystem>().Stop();
            dialogBox.SetActive(false);
            Destroy(gameObject);
        }

        if (waterParticles.GetComponent<ParticleSystem>().isStopped)
        {
            Destroy(waterParticles);
        }
    }
}
