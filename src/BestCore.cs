/*
 * Shows the best score that Player saves to PlayerPrefs, or 0 if none is saved, refreshed every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestCore : MonoBehaviour
{
    public Text MyScore;
    void Update()
    {
        MyScore.text = PlayerPrefs.GetInt("Score").ToString();
    }
}
