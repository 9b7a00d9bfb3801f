/*
 * Types the current level's story line into the attached Text one character per frame, playing the
 * type sound with each character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionTextTyping : MonoBehaviour
{
    public Text txt;
    public string[] story;
    public AudioClip typeSound;
    public AudioSource Typesoundsource;


    void Awake()
    {
        txt = GetComponent<Text>();
        txt.text = string.Empty;
        StartCoroutine("PlayText");
    }
    IEnumerator PlayText()
    {
        yield return new WaitForSeconds(0f);
        // story is indexed by Level minus 1, so Level 1 uses story[0] and story needs one entry
        // per level.
        string tempstr = story[PlayerPrefs.GetInt("Level") - 1];
        for (int i = 0; i < tempstr.Length; i++)
        {
            txt.text += tempstr[i];

            if (typeSound)
            {
                Typesoundsource.clip = typeSound;
            }
            Typesoundsource.Play();
            // Yielding 0 waits one frame, which gives one character per frame.
            yield return 0;

        }
    }
}
