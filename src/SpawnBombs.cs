/*
 * A coroutine spawns the prefab at a random x along the top edge until the player loses,
 * shortening the wait after each spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnBombs : MonoBehaviour
{
    public GameObject bomb;
    public float sec = 1.5f;
    void Start()
    {
        StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        while(Player.lose == false)
        {
            Instantiate(bomb, new Vector2(Random.Range(-6.9f, 6.9f), 5.49f), Quaternion.identity);
            // Non-bomb prefabs cut the interval by 0.1, down to about 0.1, while bombs cut it by
            // 0.01, down to about 0.29.
            if(sec >= 0.2 && bomb.tag != "Bomb")
            {
                sec -= 0.1f;
            }
            if (sec >= 0.3 && bomb.tag == "Bomb")
            {
                sec -= 0.01f;
            }
            yield return new WaitForSeconds(sec);
        }
    }
}
