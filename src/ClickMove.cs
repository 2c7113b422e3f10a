/*
 * Walks the object toward the mouse's world point while the left button is held, flipping it to
 * face the way it moves, and clamps the target to a play area before each step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClickMove : MonoBehaviour
{
    public float speed;
    private Vector3 TPosition;
    private bool FacingRight = true;
    private bool isMoving;
    void Update()
    {
        



        if(Input.GetMouseButton(0))
        {
            TriggerPosition();

        }

        if(isMoving)
        {
            ItsMove();
        }
    }

    private void TriggerPosition()
    {
        TPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Matching z keeps the target in the object's plane, so the arrival check at the end can
        // succeed.
        TPosition.z = transform.position.z;
        isMoving = true;
    }

    private void ItsMove()
    {
        



        // Flips only when the target is at least 0.1 units away sideways.
        if(TPosition.x > transform.position.x && !FacingRight && TPosition.x - transform.position.x >= 0.1)
        {
            Flip();
        }

       else if(TPosition.x <= transform.position.x && FacingRight && transform.position.x - TPosition.x >= 0.1)
        {
            Flip();
        }

        // Inside x of ±6.5, the target's y is floored at -4.5.
        if (TPosition.x >= -6.5 && TPosition.x <= 6.5)
        {

            if (TPosition.y <= -4.5f)
            {
                TPosition.y = -4.5f;
            }

            
        transform.position = Vector3.MoveTowards(transform.position, TPosition, speed * Time.deltaTime);
        }

        else
        {
            // Past ±6.5 this test means x > 6.5, so x snaps to the nearer edge and y is floored at
            // -3; for example, (8, -5) becomes (6.5, -3).
            if (TPosition.x >= -6.5)
            {
                TPosition.x = 6.5f;
            }

            else if (TPosition.x <= 6.5)
            {
                TPosition.x = -6.5f;
            }

            
            if (TPosition.y <= -3f)
            {
                TPosition.y = -3f;
            }
            

            transform.position = Vector3.MoveTowards(transform.position, TPosition, speed * Time.deltaTime);
        }



        // MoveTowards lands exactly on the target once it is within one step, which stops movement
        // until the next click.
        if (transform.position == TPosition)
        {
            isMoving = false;
        }
    }

    private void Flip()
    {
        FacingRight = !FacingRight;
        Vector3 Scaler = transform.localScale;
        Scaler.x *= -1; 
        transform.localScale = Scaler;
    }
}
