using UnityEngine;

public class MinionFight : MonoBehaviour
{
    public int minionHealth;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
