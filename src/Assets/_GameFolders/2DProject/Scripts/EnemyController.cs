using UnityEngine;

public class EnemyController : MonoBehaviour
{
    [SerializeField] private float angle;
    public Health health;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(0, 0, angle * Time.time);

        // Only exactly zero stops the spin, because disabling this component halts Update.
        if (health.health == 0)
        {
            enabled = false;
        }
    }
}
