/*
 * Animates a mesh as a travelling wave by rewriting its vertex heights every frame.
 */
using UnityEngine;
using System.Collections;[System.Serializable]
public class SinusCurveModifier : MonoBehaviour {
	public float scale = 10.0f;
	public float speed = 1.0f;
	private Vector3[] baseHeight;
	
	public void Update () {
		Mesh mesh = (GetComponent(typeof(MeshFilter)) as MeshFilter).mesh;
 
		// The first frame caches the original vertices, so each frame's offsets are computed from
		// them and never build up.
		if(baseHeight == null)
			baseHeight = mesh.vertices;
		
		Vector3[] vertices = new Vector3[baseHeight.Length];
		for (int i = 0; i < vertices.Length; i++)
		{
			Vector3 vertex = baseHeight[i];
			// Phase depends on the sum of the original coordinates, so neighbouring vertices move
			// out of step; with scale 10 each vertex swings up to 10 units.
			vertex.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale;
			vertices[i] = vertex;
		}
		
		mesh.vertices = vertices;
		// Normals are rebuilt so lighting follows the new shape.
		mesh.RecalculateNormals();
	}
}
