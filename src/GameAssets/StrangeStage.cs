/*
 * Holds the flag StageGanerator reads to choose which exit advances.
 */
using UnityEngine;

public class StrangeStage : MonoBehaviour
{
    [SerializeField]public bool strangeStage;
}
