/*
 * After Nextt is called, checks both heroes' static SelectedHero flags every frame and loads the
 * cutscene scene once both are set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseSwap : MonoBehaviour
{
    public bool end;
    public void Nextt()
    {
        end = true;
    }

    public void Update()
    {
        if (end)
        {
            if (ChooseE.SelectedHero && ChooseK.SelectedHero)
            {
                SceneManager.LoadScene("cutscene");
            }
        }



    }
}
