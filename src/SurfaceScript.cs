/*
 * Gives this mesh its own copy of a solid or alpha surface material loaded from Resources, chosen
 * by the parent MarkerScript's objectScript, and sets that copy's alpha from surfaceOpacity.
 */
using UnityEngine;

public class SurfaceScript : MonoBehaviour 
{
	
	
	void Start () 
	{
		Material m ;

		if (transform.parent.GetComponent<MarkerScript>().objectScript.materialType == ERSurfaceMaterialType.Solid)
		{
			m = (Material)Instantiate(Resources.Load("surfaceMaterial",typeof(Material)));
		}
		else
		{
			m = (Material)Instantiate(Resources.Load("surfaceAlphaMaterial",typeof(Material)));
		}
		
		Color c = m.color;
		c.a = transform.parent.GetComponent<MarkerScript>().objectScript.surfaceOpacity;
		m.color = c;
		
		gameObject.GetComponent<MeshRenderer>().sharedMaterial = m;		
	}
}
