// Stand-in for the inventory example package that EquipItems uses (not the package): item
// databases in the scene, items, their random level, and the equipment that wears them.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public int id, slot, minItemLevel = 1, maxItemLevel = 1;
}

public class InvGameItem
{
    public enum Quality { Poor, Low, Common, Fair, Good, Fine, Great, Rare, Superb, Heroic, Epic, Legendary }

    public readonly int itemID;
    public readonly InvBaseItem baseItem;
    public Quality quality = Quality.Common;
    public int itemLevel = 1;

    public InvGameItem(int id, InvBaseItem bi) { itemID = id; baseItem = bi; }
}

public class InvDatabase : MonoBehaviour
{
    public List<InvBaseItem> items = new List<InvBaseItem>();

    // The item with that id among the databases in the scene, or null.
    public static InvBaseItem FindByID(int id)
    {
        foreach (var db in FindObjectsOfType<InvDatabase>())
            foreach (var item in db.items)
                if (item.id == id) return item;
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    readonly Dictionary<int, InvGameItem> equipped = new Dictionary<int, InvGameItem>();

    // Puts the item in its slot and gives back what was there.
    public InvGameItem Equip(InvGameItem item)
    {
        int slot = item.baseItem.slot;
        equipped.TryGetValue(slot, out var previous);
        equipped[slot] = item;
        return previous;
    }

    public InvGameItem GetItem(int slot) => equipped.TryGetValue(slot, out var item) ? item : null;
}

public static class NGUITools
{
    // Both ends can come out.
    public static int RandomRange(int min, int max) => min >= max ? min : Random.Range(min, max + 1);
}
