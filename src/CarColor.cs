/*
 * Tints the car body from an "r,g,b" string and switches a light object's material colour between
 * translucent red and black.
 */
using System;
using UnityEngine;

public class CarColor : MonoBehaviour
{
	public MeshRenderer[] renders;

	public Transform bl;

	public Transform fl;

	public Transform fr;

	public GameObject obj;

	private Color lightOpenColor = new Color(0.9f, 0.07f, 0.07f, 0.58f);

	private Color lightCloseColor = new Color(0f, 0f, 0f);

	public void setColor(string color)
	{
		// An empty string or fewer than three parts leaves the colour unchanged, and non-numeric
		// parts make int.Parse throw.
		if (color == string.Empty)
		{
			return;
		}
		string[] array = color.Split(new char[]
		{
			','
		});
		if (array == null || array.Length < 3)
		{
			return;
		}
		// Channels run from 0 to 255, so "255,128,0" gives (1, 0.502, 0).
		float r = int.Parse(array[0]) / 255f;
		float g = int.Parse(array[1]) / 255f;
		float b = int.Parse(array[2]) / 255f;
		for(int i=0;i< this.renders.Length; ++i)
		{
			MeshRenderer renderer = this.renders[i];
			if (renderer != null)
			{
				// Reading material gives each renderer its own material instance, so only this car
				// changes.
				renderer.material.color = new Color(r, g, b);
			}
		}
	}

	public void openLight()
	{
		if (this.obj != null)
		{
			this.obj.renderer.material.SetColor("_Color", this.lightOpenColor);
		}
	}

	public void closeLight()
	{
		if (this.obj != null)
		{
			this.obj.renderer.material.SetColor("_Color", this.lightCloseColor);
		}
	}
}
