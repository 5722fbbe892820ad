using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour
{
    [SerializeField] private float time;
    [SerializeField] private Text timeValueText;
    bool gameActive;
    // Start is called before the first frame update
    void Start()
    {
        gameActive=true;
        timeValueText.text = time.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (gameActive)
        {
            time -= Time.deltaTime;
            timeValueText.text =((int) time).ToString();
        }

        if (time < 0)
        {
            gameActive = false;
            GetComponent<PlayerController>().Die();
            // Moving time back above zero keeps Die from being called again on later frames.
            time = 60;
        }
    }
}
