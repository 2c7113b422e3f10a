/*
 * Returns to hero selection on click, resetting the loss flag, chosen hero, fall speed and both
 * selection flags before loading Choose.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Restart3 : MonoBehaviour
{

    void OnMouseDown()
    {
        Player.lose = false;
        Player.Hero = 0;
        Player.FallSpeed = 3f;
        ChooseE.SelectedHero = false;
        ChooseK.SelectedHero = false;
        SceneManager.LoadScene("Choose");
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
