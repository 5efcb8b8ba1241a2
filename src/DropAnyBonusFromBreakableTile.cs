/*
 * Spawns BonusToDrop at the tile when this component is disabled; deactivating the GameObject
 * alone leaves enabled true and drops nothing.
 */
using UnityEngine;

public class DropAnyBonusFromBreakableTile : MonoBehaviour
{
    public GameObject BonusToDrop;

    void OnDisable()
    {
        if (!enabled)
        {
            Instantiate(BonusToDrop, transform.position, BonusToDrop.transform.rotation);
        }
    }
}
