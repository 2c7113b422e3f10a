/*
 * Plays the cutscene that matches the game's state. Start reads the static Player.Scores,
 * Player.lose and Player.Hero once, shows the first slide of one of six branches, plays the
 * matching sound and records the branch in status. Update then runs each frame against the shared
 * static CutsceneScripte.slide, which Start and Next reset to 0. In the end and win branches,
 * slide reaching 1 brings up the two restart objects. In the start branches, slide steps through
 * three slides and at 3 or more loads the "Main" scene, which Next also loads on request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SwapCutscene : MonoBehaviour
{
    public GameObject StartKif_1;
    public GameObject StartKif_2;
    public GameObject StartKif_3;
    public GameObject StartEmer_1;
    public GameObject StartEmer_2;
    public GameObject StartEmer_3;
    public GameObject EndKif;
    public GameObject EndEmer;
    public GameObject WinKif;   
    public GameObject WinEmer;
    public GameObject restart;
    public GameObject restart2;
    public AudioSource win;
    public AudioSource lose;
    public AudioSource simple;
    /// <summary>
    /// Branch picked in Start: 1 and 2 are the low-score end for Hero 2 and Hero 1, 3 and 4 the win
    /// for Hero 2 and Hero 1, 5 and 6 the start slides for Hero 2 and Hero 1. It stays 0 when Hero
    /// is neither 1 nor 2, and Update then does nothing.
    /// </summary>
    private int status;

    void Start()
    {
        // The first test wins, so with lose set a score of 99 lands in this end branch and a score
        // of 100 in the next.
        if (Player.Scores < 100 && Player.lose == true)
        {
            if (Player.Hero == 2)
            {
                status = 1;
                StartKif_1.SetActive(false);
                // Each of the six branches resets slide to 0, so Update does not act on a value
                // left over from an earlier scene.
                CutsceneScripte.slide = 0;
                StartKif_2.SetActive(false);
                StartKif_3.SetActive(false);
                StartEmer_1.SetActive(false);
                StartEmer_2.SetActive(false);
                StartEmer_3.SetActive(false);
                EndKif.SetActive(true);
                EndEmer.SetActive(false);
                WinKif.SetActive(false);
                WinEmer.SetActive(false);
                lose.Play();
            }
            else if (Player.Hero == 1)
            {
                status = 2;
                StartKif_1.SetActive(false);
                StartKif_2.SetActive(false);
                StartKif_3.SetActive(false);
                StartEmer_1.SetActive(false);
                StartEmer_2.SetActive(false);
                StartEmer_3.SetActive(false);
                EndKif.SetActive(false);
                EndEmer.SetActive(true);
                WinKif.SetActive(false);
                WinEmer.SetActive(false);
                restart2.SetActive(false);
                CutsceneScripte.slide = 0;
                restart.SetActive(false);
                lose.Play();
            }
        }
        else if (Player.Scores > 99 && Player.lose == true)
        {
            // With lose set and Scores above 99, WinKif or WinEmer is shown and the win sound
            // plays instead of the lose sound.
            if (Player.Hero == 2)
            {
                status = 3;
                StartKif_1.SetActive(false);
                StartKif_2.SetActive(false);
                StartKif_3.SetActive(false);
                StartEmer_1.SetActive(false);
                StartEmer_2.SetActive(false);
                StartEmer_3.SetActive(false);
                EndKif.SetActive(false);
                EndEmer.SetActive(false);
                WinKif.SetActive(true);
                WinEmer.SetActive(false);
                restart2.SetActive(false);
                win.Play();
                CutsceneScripte.slide = 0;
                restart.SetActive(false);
            }
            else if (Player.Hero == 1) 
            {
                status = 4;
                StartKif_1.SetActive(false);
                StartKif_2.SetActive(false);
                StartKif_3.SetActive(false);
                StartEmer_1.SetActive(false);
                StartEmer_2.SetActive(false);
                StartEmer_3.SetActive(false);
                EndKif.SetActive(false);
                EndEmer.SetActive(false);
                WinKif.SetActive(false);
                WinEmer.SetActive(true);
                restart2.SetActive(false);
                win.Play();
                CutsceneScripte.slide = 0;
                restart.SetActive(false);
            }
        }
        else
        {
            // With lose not set, the score is ignored and only the first slide of the hero's start
            // set is shown.
            if (Player.Hero == 2)
            {
                status = 5;
                StartKif_1.SetActive(true);
                StartKif_2.SetActive(false);
                StartKif_3.SetActive(false);
                StartEmer_1.SetActive(false);
                StartEmer_2.SetActive(false);
                StartEmer_3.SetActive(false);
                EndKif.SetActive(false);
                EndEmer.SetActive(false);
                WinKif.SetActive(false);
                WinEmer.SetActive(false);
                CutsceneScripte.slide = 0;
                simple.Play();
            }
            else if( Player.Hero == 1)
            {
                status = 6;
                StartKif_1.SetActive(false);
                StartKif_2.SetActive(false);
                StartKif_3.SetActive(false);
                StartEmer_1.SetActive(true);
                StartEmer_2.SetActive(false);
                StartEmer_3.SetActive(false);
                EndKif.SetActive(false);
                EndEmer.SetActive(false);
                WinKif.SetActive(false);
                WinEmer.SetActive(false);
                CutsceneScripte.slide = 0;
                simple.Play();
            }
            
        }
    }

    /// <summary>
    /// Resets slide, then asks for "Main". LoadScene completes on a later frame, so the SetActive
    /// calls below still run in this one.
    /// </summary>
    public void Next()
    {
        CutsceneScripte.slide = 0;
        SceneManager.LoadScene("Main");
        restart2.SetActive(false);
        restart.SetActive(false);
    }

    public void RestartsGaym()
    {
    }

    void Update()
    {
        // In the four end branches, slide equal to exactly 1 shows restart and restart2. Nothing
        // here hides them again if slide moves past 1.
        if (status == 1)
        {
            if(CutsceneScripte.slide == 1)
            {
                restart2.SetActive(true);
                restart.SetActive(true);
            }
        }
        else if (status == 2)
        {
            if (CutsceneScripte.slide == 1)
            {
                restart2.SetActive(true);
                restart.SetActive(true);
            }
        }
        else if (status == 3)
        {
            if (CutsceneScripte.slide == 1)
            {
                restart2.SetActive(true);
                restart.SetActive(true);
            }
        }
        else if (status == 4)
        {
            if (CutsceneScripte.slide == 1)
            {
                restart2.SetActive(true);
                restart.SetActive(true);
            }
        }
        else if (status == 5)
        {
            // A slide of 0 or below shows the first slide, and 1 and 2 show the second and third.
            // Each test hides the other two, so only one slide is visible.
            if (CutsceneScripte.slide <= 0)
            {
                StartKif_1.SetActive(true);
                StartKif_2.SetActive(false);
                StartKif_3.SetActive(false);
            }

            if(CutsceneScripte.slide == 1)
            { 
                StartKif_1.SetActive(false);
                StartKif_2.SetActive(true);
                StartKif_3.SetActive(false);
            }

            if(CutsceneScripte.slide == 2)
            {
                StartKif_1.SetActive(false);
                StartKif_2.SetActive(false);
                StartKif_3.SetActive(true);
            }

            // Slide 3 or more ends the start cutscene. Slide goes back to 0 before "Main" loads,
            // so it is 0 when that scene starts.
            if(CutsceneScripte.slide >= 3)
            {
                
                CutsceneScripte.slide = 0;
                restart2.SetActive(false);
                restart.SetActive(false);
                CutsceneScripte.slide = 0;
                SceneManager.LoadScene("Main");
            }
            
        }
        else if (status == 6)
        {
            // Same three-slide sequence as status 5, using the StartEmer objects for Hero 1.
            if (CutsceneScripte.slide <= 0)
            {
                StartEmer_1.SetActive(true);
                StartEmer_2.SetActive(false);
                StartEmer_3.SetActive(false);
            }

            if (CutsceneScripte.slide == 1)
            {
                StartEmer_1.SetActive(false);
                StartEmer_2.SetActive(true);
                StartEmer_3.SetActive(false);
            }

            if (CutsceneScripte.slide == 2)
            {
                StartEmer_1.SetActive(false);
                StartEmer_2.SetActive(false);
                StartEmer_3.SetActive(true);
            }

            if (CutsceneScripte.slide >= 3)
            {
                CutsceneScripte.slide = 0;
                restart2.SetActive(false);
                restart.SetActive(false);
                CutsceneScripte.slide = 0;
                SceneManager.LoadScene("Main");
            }
        }
    }
}
