/*
 * Plays a click sound and loads the MenuPatrons scene on click, while hovering toggles the shared
 * cursor's click animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MenuPatrons : MonoBehaviour
{
    public AudioSource Click;
    void OnMouseDown()
    {
        Click.Play();
        SceneManager.LoadScene("MenuPatrons");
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
