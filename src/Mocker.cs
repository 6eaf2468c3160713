/*
 * Creates a prefab on Awake only when exactly one scene is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mocker : MonoBehaviour
{
    [SerializeField] private GameObject toCreate;
    private void Awake()
    {
        if (SceneManager.sceneCount == 1)
        {
            Instantiate(toCreate);
        }
    }
}
