/*
 * Reloads the GameScnene scene when the left mouse button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameClearController : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButtonDown(0)) 
        {
            SceneManager.LoadScene("GameScnene");
        }
    }
}
