/*
 * Opens an external web page in the default browser on click and toggles the shared cursor's click
 * animation while hovered.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GoToVk : MonoBehaviour
{
    void OnMouseDown()
    {
        Application.OpenURL("https://vk.com/examplestudio");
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
