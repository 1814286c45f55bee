using UnityEngine;

/// <summary>
/// Holds no state or behaviour; both Unity callbacks are empty.
/// </summary>
public class DoubleIp : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
