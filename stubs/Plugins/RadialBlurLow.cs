// Stands in for RadialBlurLow, a radial-blur camera image effect: holds its strength and shader; nothing is drawn.
using UnityEngine;

public class RadialBlurLow : MonoBehaviour
{
	public float amount;
	public Shader shader;
}
