/*
 * Plays a sound on click and loads the Cutscene scene only after the sound finishes, while
 * hovering toggles the shared cursor's click animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndGood : MonoBehaviour
{
    public AudioSource audios;
    private bool On;
    void OnMouseDown()
    {
        audios.Play();
        On = true;
    }

    void Update()
    {
        // Polled each frame because the scene load waits for isPlaying to turn false.
        if (audios.isPlaying == false && On == true)
        {
            SceneManager.LoadScene("Cutscene");
        }
    }

    void OnMouseOver()
    {
        Cursor.animator.SetBool("click", true);
    }
    void OnMouseExit()
    {
        Cursor.animator.SetBool("click", false);
    }

    void Start()
    {
        Cursor.animator.SetBool("click", false);
    }
}
