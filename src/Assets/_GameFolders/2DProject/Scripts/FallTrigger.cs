/*
 * Raises the referenced player's onFall flag while any collider overlaps this trigger, and lowers
 * it on exit.
 */
using UnityEngine;

public class FallTrigger : MonoBehaviour
{
    [SerializeField] private GameObject player;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        player.GetComponent<PlayerController>().onFall = true;
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        player.GetComponent<PlayerController>().onFall = false;
    }
}
