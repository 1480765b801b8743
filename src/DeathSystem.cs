/*
 * Holds a 2D body frozen for half a second each time the object is enabled, then lets it move with
 * rotation still locked; touching a "Deathzone" trigger deactivates it and calls Spawner.Spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeathSystem : MonoBehaviour
{
    public SpawningSystem Spawner;
    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void OnEnable()
    {
        // OnEnable runs before Start, so the body is fetched here if it isn't set yet.
        if (rb == null)
        {
            rb = GetComponent<Rigidbody2D>();
        }
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
        StartCoroutine(Delay());
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Deathzone"))
        {
            gameObject.SetActive(false);
            Spawner.Spawn();
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        rb.constraints = RigidbodyConstraints2D.None;
        rb.constraints = RigidbodyConstraints2D.FreezeRotation;
    }
}
