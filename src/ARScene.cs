/*
 * Loads the scene named Menu, closing whatever scene is currently open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ARScene : MonoBehaviour
{
    public void BackTOMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
