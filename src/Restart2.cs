/*
 * Starts a new round: once the click sound ends it clears Player.lose, restores FallSpeed to 3 and
 * reloads Main.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Restart2 : MonoBehaviour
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
            // Must be false before Main loads, or SpawnBombs' loop ends at once and nothing
            // spawns.
            Player.lose = false;
            Player.FallSpeed = 3f;
            SceneManager.LoadScene("Main");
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
