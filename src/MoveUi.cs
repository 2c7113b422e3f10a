/*
 * Reads the WASD keys each frame into horizontal and vertical direction values. The physics step
 * turns these into the Rigidbody2D velocity and mirrors the object to face its horizontal
 * movement. Movement stops while Player.lose is set.
 */
using UnityEngine;

public class MoveUi : MonoBehaviour
{
    public GameObject player;
    
    private Rigidbody2D rb;
    public Vector2 vek;
    private float directionInput;
    private float directionInput_y;
    public Animator anim;
    public Vector2 moveVector;
    private float speed = 18f;
    private bool FacingRight = true;

    void Start()
    {
        this.rb = base.GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        // If a and d are both held, the later d check wins and gives 1. Only releasing both keys
        // resets the value to 0.
        if (Input.GetKey("a"))
        {
            this.directionInput = -1f;
        }
        if (Input.GetKey("d"))
        {
            this.directionInput = 1f;
            
        }
        if (!Input.GetKey("a") && !Input.GetKey("d"))
        {
            this.directionInput = 0f;
        }
        // Likewise, w wins over s.
        if (Input.GetKey("s"))
        {
            this.directionInput_y = -1f;
        }
        if (Input.GetKey("w"))
        {
            this.directionInput_y = 1f;
        }
        if (!Input.GetKey("w") && !Input.GetKey("s"))
        {
            this.directionInput_y = 0f;
        }
        this.moveVector.x = Input.GetAxis("Horizontal");
    }

    private void FixedUpdate()
    {
        if (!Player.lose)
        {
            // With a fixed step of 0.02, the horizontal velocity is 1 × 0.02 × 18 × 25 = 9 units
            // per second and the vertical one is 6.84.
            this.rb.velocity = new Vector2(this.directionInput * Time.fixedDeltaTime * this.speed * 25f, this.directionInput_y * Time.fixedDeltaTime * this.speed * 19f);
            // Zero input keeps the current facing.
            if(this.directionInput < 0 && this.FacingRight)
            {
                Flip();
            } else if (this.directionInput > 0 && !this.FacingRight)
            {
                Flip();
            }
        } else
        {
            this.rb.velocity = new Vector2(0f,0f);
        }
    }
    private void Flip()
    {
        // The flag must stay in step with the sign of the x scale, or later turns would mirror the
        // wrong way.
        FacingRight = !FacingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
}
