/*
 * Drives the player from input: horizontal axis sets walking speed, facing and the run animation,
 * and Space jumps while a trigger holds onGround true. Enemy collisions and fast falls with onFall
 * set call Damage, which lowers the shared Health value and either starts a hurt window or calls
 * Die. Die freezes the body, disables this script, plays dieMusic on the SoundController's
 * AudioSource and shows the lose panel one real-time second later. Touching a Finish object shows
 * the win panel the same way, and both end coroutines disable the TimeController on this object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    [SerializeField] private float walkSpeed;
    [SerializeField] private float jumpSpeed;

    Rigidbody2D rigi2;
    public bool onGround;
    public bool onFall;

    Animator anime;
    public Health health;
    public float invisibleTimeAfterHurt;

    public GameObject winPanel;
    public GameObject losePanel;

    public AudioClip dieMusic;
    // Start is called before the first frame update
    void Start()
    {
        health = FindObjectOfType<Health>();
        rigi2 = GetComponent<Rigidbody2D>();
        anime = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        anime.SetFloat("Speed", Mathf.Abs(Input.GetAxis("Horizontal")));

        // Only x is replaced, so gravity and jump speed on y carry over between frames.
        rigi2.velocity = new Vector2(Input.GetAxis("Horizontal") * walkSpeed,rigi2.velocity.y);

        if (Input.GetAxis("Horizontal") < 0)
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else if(Input.GetAxis("Horizontal") > 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        if (Input.GetKeyDown(KeyCode.Space) && onGround)
        {
            rigi2.velocity = new Vector2(rigi2.velocity.x, jumpSpeed);
            anime.SetTrigger("Jump");
        }

        // A fall hurts only when downward speed reaches 12 and onFall is set; clearing the flag
        // limits this to one hit per trigger entry.
        if (rigi2.velocity.y <= -12f && onFall)
        {
            onFall = false;
            Damage();
        }
    }

    public void Damage()
    {
        health.health -= 1;

        // Die runs only when health lands exactly on zero.
        if (health.health > 0)
        {
            anime.SetTrigger("Hurt");
            StartCoroutine(HurtBlinker(invisibleTimeAfterHurt));
        }
        else if (health.health == 0)
        {
            Die();
        }
    }

    public void Die()
    {
        anime.SetTrigger("Dead");
        anime.SetFloat("Speed", 0);
        rigi2.constraints = RigidbodyConstraints2D.FreezePosition;
        enabled = false;

        StartCoroutine(LoseWait());

        GameObject.Find("SoundController").GetComponent<AudioSource>().clip = null;
        GameObject.Find("SoundController").GetComponent<AudioSource>().PlayOneShot(dieMusic);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            Damage();
        }
        else if (collision.gameObject.tag == "Finish")
        {
            StartCoroutine(WinWait());
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Space")
        {
            Die();
        }
    }

    IEnumerator HurtBlinker(float invisibleTimeAfterHurt)
    {
        int enemyLayer = LayerMask.NameToLayer("Enemy");
        int playerLayer = LayerMask.NameToLayer("Player");
        // The ignore is global between the two layers, so no Enemy-layer object touches any
        // Player-layer object until the wait ends.
        Physics2D.IgnoreLayerCollision(enemyLayer, playerLayer);

        yield return new WaitForSeconds(invisibleTimeAfterHurt);

        Physics2D.IgnoreLayerCollision(enemyLayer, playerLayer,false);
    }

    IEnumerator WinWait()
    {
        // Real-time waiting keeps counting even if Time.timeScale is changed.
        yield return new WaitForSecondsRealtime(1f);
        winPanel.SetActive(true);
        this.enabled = false;
        GetComponent<TimeController>().enabled = false;
    }
    IEnumerator LoseWait()
    {
        yield return new WaitForSecondsRealtime(1f);
        losePanel.SetActive(true);
        GetComponent<TimeController>().enabled = false;
    }
}

public class SceneFader
{
}
