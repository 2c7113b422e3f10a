/*
 * Counts space-key releases in a static slide counter shared by all instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutsceneScripte : MonoBehaviour
{
    public static int slide;
    void Update()
    {
        if (Input.GetKeyUp("space"))
        {
            slide++;
        }
    }
}
