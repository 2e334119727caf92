/*
 * Keeps the camera's x equal to the Player-tagged object's x every frame, leaving y and z fixed.
 */
using UnityEngine;

public class CameraControler : MonoBehaviour
{
    private Transform player;

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
    }

    void Update()
    {
        // プレイヤーのxに合わせる
        transform.position = new Vector3(player.position.x, transform.position.y, transform.position.z);
    }
}
