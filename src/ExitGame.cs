/*
 * Quits the application on click and switches the shared cursor's click animation while hovered.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ExitGame : MonoBehaviour
{


    void OnMouseDown()
    {
        Application.Quit();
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
