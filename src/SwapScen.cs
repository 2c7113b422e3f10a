/*
 * Each frame shows one of three scene objects, chosen by the static StartScripte.slide: 0 or below
 * shows Scene1, 1 shows Scene2, 2 shows Scene3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwapScen : MonoBehaviour
{

    public GameObject Scene1;
    public GameObject Scene2;
    public GameObject Scene3;

    void Update()
    {
        if (StartScripte.slide <= 0)
        {
            Scene1.SetActive(true);
            Scene2.SetActive(false);
            Scene3.SetActive(false);
        }

       if (StartScripte.slide == 1)
        {
            Scene1.SetActive(false);
            Scene2.SetActive(true);
            Scene3.SetActive(false);
        }

        if (StartScripte.slide == 2)
        {
            Scene1.SetActive(false);
            Scene2.SetActive(false);
            Scene3.SetActive(true);
        }

        // Only exactly 3 loads "Choose", after slide is reset to 0. A value above 3 leaves the
        // last shown object active.
        if (StartScripte.slide == 3)
        {
            StartScripte.slide = 0;
            SceneManager.LoadScene ("Choose");
        }
    }
}
