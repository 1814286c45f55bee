using UnityEngine;

/// <summary>
/// Persistent singleton counting the chests left before an ad is offered.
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
