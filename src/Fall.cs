/*
 * Drops the object at the shared Player.FallSpeed; below y -6 it is destroyed and raises later
 * fall speed by 0.01, up to about 15.
 */
using UnityEngine;

public class Fall : MonoBehaviour
{
    public void Update()
    {
        if (transform.position.y < -6f)
        {
            if(Player.FallSpeed < 15)
            {
                Player.FallSpeed += 0.01f;
            }
            Destroy(gameObject);
        }

        transform.position -= new Vector3(0, Player.FallSpeed * Time.deltaTime);
    }
}
