// Stand-in for EasyRoads3D's road marker and its surface settings.
using UnityEngine;

public enum ERSurfaceMaterialType { Solid, Transparent }

public class MarkerScript : MonoBehaviour
{
	public RoadSurfaceSettings objectScript = new RoadSurfaceSettings();
}

public class RoadSurfaceSettings
{
	public ERSurfaceMaterialType materialType = ERSurfaceMaterialType.Solid;
	public float surfaceOpacity = 1f;

	public override string ToString () { return materialType + ", opacity " + surfaceOpacity; }
}
