using UnityEngine;

/// <summary>
/// Offset and rotation of an item's model in the menu's rotating preview.
/// </summary>
public class mostrador_ajuste : MonoBehaviour {
	public Vector3 posissao;
	public Vector3 rotassao;
}
