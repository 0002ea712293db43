// Stand-in for BlurEffect (Unity's standard-assets image effect): no image is blurred; the
// component only holds the two settings the scripts change.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
	public int iterations = 3;
	public float blurSpread = 0.6f;
}
