/*
 * Moves the assigned Player to this spawner's position and reactivates it.
 */
using UnityEngine;

public class SpawningSystem : MonoBehaviour
{
    public GameObject Player;

    public void Spawn()
    {
        Player.transform.position = transform.position;
        Player.SetActive(true);
    }
}
