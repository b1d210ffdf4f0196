/*
 * On start, equips each listed item ID on this object's InvEquipment, adding that component if it
 * is missing. Each item gets a random quality and a level within the item's min and max. The
 * script then removes itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	private void Start()
	{
		if (itemIDs != null && itemIDs.Length > 0) {
			InvEquipment invEquipment = GetComponent<InvEquipment>();
			if (invEquipment == null) {
				invEquipment = gameObject.AddComponent<InvEquipment>();
			}
			// With int arguments Random.Range excludes the upper bound, so quality is 0 to 11.
			int qualityCount = 12;
			int i = 0;
			int count = itemIDs.Length;
			while (i < count) {
				int itemId = itemIDs[i];
				InvBaseItem invBaseItem = InvDatabase.FindByID(itemId);
				if (invBaseItem != null) {
					InvGameItem invGameItem = new InvGameItem(itemId, invBaseItem);
					invGameItem.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, qualityCount);
					invGameItem.itemLevel = NGUITools.RandomRange(invBaseItem.minItemLevel, invBaseItem.maxItemLevel);
					invEquipment.Equip(invGameItem);
				} else {
					// Unknown IDs are logged and skipped; the remaining IDs are still equipped.
					Debug.LogWarning("Can't resolve the item ID of " + itemId);
				}
				i++;
			}
		}
		// Runs even when the list is null or empty, so the script acts only once.
		Destroy(this);
	}

	public int[] itemIDs;
}
