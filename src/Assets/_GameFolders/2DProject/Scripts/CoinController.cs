using UnityEngine;
using UnityEngine.UI;

public class CoinController : MonoBehaviour
{
    [SerializeField] private float angle;
    [SerializeField] private Text coinValueText;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(0, angle * Time.time, 0);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The coin count lives only in this label, so its text must always be an integer or
            // Parse throws.
            int coin = int.Parse(coinValueText.text);
            coin++;
            coinValueText.text = coin.ToString();

            Destroy(gameObject);
        }
    }
}
