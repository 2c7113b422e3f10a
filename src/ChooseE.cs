/*
 * Hero-selection button: hover and click drive its Animator, and Moved stores hero 1 in the static
 * Player.Hero, which Player and Cutscene read, then loads the cutscene scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseE : MonoBehaviour
{
    public AudioSource audios;
    /// <summary>
    /// Static, so the flag is shared with ChooseSwap and cleared by Restart3.
    /// </summary>
    public static bool SelectedHero;
    public Animator animator;
    void OnMouseDown()
    {
        animator.SetTrigger("around");
    }
    void OnMouseOver()
    {
        animator.SetBool("Press", true);
    }
    void OnMouseExit()
    {
        animator.SetBool("Press", false);
    }


    void Moved()
    {
        audios.Play();
        Player.Hero = 1;
        SceneManager.LoadScene("cutscene");
    }
}
