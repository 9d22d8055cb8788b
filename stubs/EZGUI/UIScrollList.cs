// Stand-in for EZ GUI's UIScrollList and UIListItem: items are copies of a prefab kept under the list.
using System.Collections.Generic;
using UnityEngine;

public class UIListItem : MonoBehaviour
{
}

public class UIScrollList : MonoBehaviour
{
	List<UIListItem> items = new List<UIListItem>();

	public void ClearList(bool destroy)
	{
		if (destroy)
			foreach (UIListItem item in items)
				if (item != null)
					Destroy(item.gameObject);
		items.Clear();
	}

	public UIListItem CreateItem(GameObject prefab, int index)
	{
		GameObject go = (GameObject)Instantiate(prefab);
		go.transform.parent = transform;
		UIListItem item = go.GetComponent<UIListItem>();
		if (item == null)
			item = go.AddComponent<UIListItem>();
		if (index < 0 || index > items.Count)
			index = items.Count;
		items.Insert(index, item);
		return item;
	}
}
