using UnityEngine;

/// <summary>
/// Spins this object about its Z axis; rotateSpeed is in degrees per second because it is scaled by
/// Time.deltaTime.
/// </summary>
public class RotateCircle : MonoBehaviour
{
    public float rotateSpeed;
    
    // Update is called once per frame
    void Update()
    {
        gameObject.transform.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
    }
}
