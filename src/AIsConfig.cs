/*
 * A MonoBehaviour whose Start and Update hooks have empty bodies, so it adds no work per frame.
 */
using UnityEngine;

public class AisConfig : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
