/*
 * Copies source's top-mip pixels into destination in reverse order, turning the image 180 degrees.
 */
using UnityEngine;

public class COLORTEST : MonoBehaviour {
	public Texture2D source, destination;

	void Start () {
		int i = 0;
		Color32[] pixels = source.GetPixels32(i);
		System.Array.Reverse(pixels, 0, pixels.Length);
		int j = 0;
		destination.SetPixels32(pixels, j);
		destination.Apply();
	}
}
