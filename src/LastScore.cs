/*
 * Shows the current run's Player.Scores in a text field, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastScore : MonoBehaviour
{
    public Text Score;
    void Update()
    {
        Score.text = Player.Scores.ToString();
    }
}
