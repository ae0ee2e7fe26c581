// Stand-in for NGUI: a grid that lays out its children, a texture, a label, and AddChild. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public float cellHeight = 200f;

	// Cells in one line before the next begins; 0 puts all in one row.
	public int maxPerLine;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform.children)
		{
			if (!child.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
			child.localPosition = new Vector3(x * cellWidth, -y * cellHeight);
			i++;
		}
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.SetActive(true);
		return go;
	}
}
