/*
 * On each press of the space key, reloads every shard's sprite from Resources at Images/ plus its
 * shardName, then rebuilds failed from the shards that got no sprite. Resources.Load returns null
 * when nothing matches that path.
 */
using System.Collections.Generic;
using UnityEngine;

public class imageChanger : MonoBehaviour
{
    public Shard[] shards;
    public List<Shard> failed;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            failed = new List<Shard>();
            for (int i = 0; i < shards.Length; i++)
            {
                shards[i].image = Resources.Load<Sprite>("Images/" + shards[i].shardName);
            }

            for (int i = 0; i < shards.Length; i++)
            {
                if (shards[i].image == null)
                {
                    failed.Add(shards[i]);
                }
            }
        }
    }
}
