/*
 * Spawns a copy of GO as a child of canvasGO at a random local position: integer x in [-180, 150)
 * and integer y in [75, 250).
 */
using UnityEngine;

public class ASDF : MonoBehaviour
{
    public GameObject GO;
    public GameObject canvasGO;
    public void EnableObjects()
    {
        GameObject spawned = Instantiate(GO, canvasGO.transform,false);
        spawned.transform.localPosition = new Vector3(Random.Range(-180, 150), Random.Range(75, 250),0);

    }

    public void DisableObjects()
    {

    }
}
