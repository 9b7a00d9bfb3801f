using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionButton : MonoBehaviour {
    public GameObject maincamera;
    private LevelSelection levelSelectionObj;

	// Use this for initialization
	void Start ()
    {
        levelSelectionObj = maincamera.GetComponent<LevelSelection>();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// Passes this object's own name as the level number, so each level button must be named like
    /// "7".
    /// </summary>
    public void GetName()
    {
        levelSelectionObj.LoadLevel(gameObject.name);
    }
}
