/*
 * Feeds document-collection progress into the gamemanager found at start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using AudienceNetwork;

public class trigger : MonoBehaviour
{
    public gamemanager gamemanagerscript;

    void Start()
    {
        gamemanagerscript = GameObject.FindObjectOfType<gamemanager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerStay(Collider other)
    {
        // Each physics step inside a "docoment" collider adds 0.001 to the fill. A full bar takes
        // 1000 steps, about 20 seconds at the default 0.02 fixed timestep.
        if (other.gameObject.tag == "docoment")
        {
            gamemanagerscript.Docimageparent.SetActive(true);
            gamemanagerscript.docementcollectimage.fillAmount = gamemanagerscript.docementcollectimage.fillAmount + 0.001f;
        }
    }
    public void OnTriggerExit(Collider other)
    {
        // Leaving resets progress to zero, so collection must finish within one stay.
        if (other.gameObject.tag == "docoment")
        {
            gamemanagerscript.Docimageparent.SetActive(false);
            gamemanagerscript.docementcollectimage.fillAmount = 0;
        }
    }

}
