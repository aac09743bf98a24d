/*
 * Keeps one GameObject alive across scene loads; each later duplicate destroys its own GameObject
 * in Awake.
 */
using UnityEngine;

public class SoundSingleton : MonoBehaviour
{
    public static SoundSingleton Instance { get; private set; }

    void Awake()
    {
        if (Instance != null) {
            Destroy(gameObject);

            return;
        }

        Instance = this;

        DontDestroyOnLoad(gameObject);
    }
}
