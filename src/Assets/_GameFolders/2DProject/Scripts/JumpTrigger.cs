/*
 * Sets the referenced player's onGround flag while any collider overlaps this trigger, enabling
 * jumps, and clears it on exit.
 */
using UnityEngine;

public class JumpTrigger : MonoBehaviour
{
    [SerializeField] private GameObject player;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        player.GetComponent<PlayerController>().onGround = true;
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        player.GetComponent<PlayerController>().onGround = false;
    }
}
