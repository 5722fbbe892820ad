using UnityEngine;

public class CameraController : MonoBehaviour
{
    Transform playerTransform;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    // Start is called before the first frame update
    void Start()
    {
        playerTransform = GameObject.Find("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
      // Follows the player, but x and y are clamped to the min/max bounds. z is kept so the camera
      // stays at its own depth.
      transform.position = new Vector3(Mathf.Clamp(playerTransform.position.x,minX,maxX),Mathf.Clamp(playerTransform.position.y,minY,maxY),transform.position.z);
    }
}
