using UnityEngine;

/// <summary>
/// Persistent singleton counting down the chests left; each chest opened takes one.
/// </summary>
public class ADManager : MonoBehaviour
{
    public static ADManager instance;
    public int chestsLeft;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
