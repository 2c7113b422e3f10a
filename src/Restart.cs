/*
 * Plays a click sound and, once it ends, loads the Cutscene scene without resetting Player.lose,
 * so Cutscene shows how the run ended.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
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
}
