/*
 * Hides the system cursor and each frame moves the target transform to the mouse's world position.
 * Other scripts toggle the click flag on the static animator, which is null until this Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cursor : MonoBehaviour
{
    public Transform target;
    public static Animator animator;
    private Vector3 TPosition;
    void Start()
    {
            animator = GetComponent<Animator>();
        animator.SetBool("click", false);
    }

    void Update()
    {
        UnityEngine.Cursor.visible = false;
        TPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        TPosition.z = transform.position.z;
        target.position = Vector3.MoveTowards(transform.position, TPosition, 100f);
    }
}
