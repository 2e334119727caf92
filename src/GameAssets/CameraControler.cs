using UnityEngine;

public class CameraControler : MonoBehaviour
{
}
