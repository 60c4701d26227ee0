/*
 * Loads the scene named by levelName, which is set in the inspector or in code beforehand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TwoOfAKindGame
{
    public class TOKLoadLevel : MonoBehaviour
    {
        [Tooltip("Name of the scene to load")]
        public string levelName;

        public void LoadLevel()
        {
            SceneManager.LoadScene(levelName);
        }
    }
}
