// Stand-in for the minimap asset's marker: the minimap itself is a renderer and is not here.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
	public bool isActive = true;
}
