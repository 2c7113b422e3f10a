/*
 * Hero character that scores by catching falling items and loses when it touches a bomb. Its
 * static fields carry game state across scenes: Hero is set on the selection screen, Scores and
 * lose are read by Cutscene, and FallSpeed is read by Fall and raised here. Start resets only
 * Scores; the restart buttons reset lose and FallSpeed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public float speed = 10f;
    public static bool lose = false;
    public static int Scores = 0;
    public static int Side = 1; //0 - left, 1- right
    public static int Hero = 0; //0 back, 1 Eda, 2 Kara
    public GameObject restart;
    public GameObject End;
    public static bool GOGOL = false;
    public static bool GOGOR = false;
    public static float FallSpeed = 3f;
    private bool win;
    public AudioSource audios1;
    public AudioSource audios2;
    public AudioSource OneHundred;
    [SerializeField] private Animator animator;
    void Start()
    {
        if (Hero == 1)
        {
            audios1.Play();
        }
        else if (Hero == 2)
        {
            audios2.Play();
        }
        Scores = 0;
        animator = GetComponent<Animator>();
        animator.SetInteger("Who", Hero);
    }



    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Eat")
        {
            Scores++;
            FallSpeed += 0.03f;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Eat2")
        {
            Scores += 5;
            FallSpeed += 0.1f;
            speed += 0.05f;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Bomb")
        {
            lose = true;
            // GetInt gives 0 when no best score is stored, so the first loss with any points saves
            // it.
            if (Scores > PlayerPrefs.GetInt("Score"))
            {
                PlayerPrefs.SetInt("Score", Scores);
            }
        }

    }

    private void Update()
    {
        // The win flag makes the sound and the End panel fire once, on the first frame Scores
        // passes 100.
        if (Scores > 100)
        {
            if (win == false)
            {
                OneHundred.Play();
                win = true;
                End.SetActive(true);
            }
        }
        if (lose == true)
        {
            animator.SetTrigger("Die");
            restart.SetActive(true);
        }
    }

}
