// Stand-in for the minimap add-on: the map holds its target and each item sits on its object;
// nothing is drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
	public void DestroyItem(bool inmediate)
	{
		Engine.Show("minimap: item of " + gameObject.name + " removed");
		Destroy(this);
	}
}
