/*
 * Shows the live Player.Scores value, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Text MyScore;
    void Update()
    {
        MyScore.text = Player.Scores.ToString();
    }
}
