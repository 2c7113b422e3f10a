/*
 * Opens an external web page in the default browser on click and switches the shared cursor's
 * click animation while hovered.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GoToPatron : MonoBehaviour
{
    void OnMouseDown()
    {
        Application.OpenURL("https://www.patreon.com/examplestudio");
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
