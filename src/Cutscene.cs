/*
 * Picks the cutscene from static Player state when the scene starts: a death scene after a loss
 * under 100 points, a win scene after a loss at 100 or more, and otherwise the intro. Each comes
 * in a hero 1 or hero 2 variant with matching audio. Next loads Main and RestartsGaym shows the
 * restart object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cutscene : MonoBehaviour
{
    public Animator animator;
    public Animator dark;
    public GameObject restart;
    public AudioSource win;
    public AudioSource lose;
    public AudioSource simple;

    void Start()
    {
        dark.SetTrigger("start");
        // A Hero value other than 1 or 2 starts no animation or audio in any branch.
        if (Player.Scores < 100 && Player.lose == true)
        {
            if (Player.Hero == 2)
            {
                animator.SetTrigger("DieK");
                lose.Play();
            }
            else if (Player.Hero == 1)
            {
                animator.SetTrigger("DieЭ");
                lose.Play();
            }
        }
        else if (Player.Scores > 99 && Player.lose == true)
        {
            if (Player.Hero == 2)
            {
                animator.SetTrigger("WinK");
                win.Play();
            }
            else if (Player.Hero == 1)
            {
                animator.SetTrigger("WinЭ");
                win.Play();
            }
        }
        else
        {
            if (Player.Hero == 2)
            {
                animator.SetTrigger("К");
                simple.Play();
            }
            else if (Player.Hero == 1)
            {
                animator.SetTrigger("Э");
                simple.Play();
            }
        }
    }


    public void Next()
    {
        SceneManager.LoadScene("Main");
    }


    public void RestartsGaym()
    {
        restart.SetActive(true);
    }

}
