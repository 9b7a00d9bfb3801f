using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using AudienceNetwork;
using CnControls;

public class roatee : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The CnControls axis turns this object around Y. An axis value of 1 rotates it by -0.07
        // degrees per frame, so the speed depends on the frame rate.
        float h1 = CnInputManager.GetAxis("Horizontal1");
        if (h1 != 0)
            transform.Rotate(0, h1 * -0.07f, 0);
    }
}
