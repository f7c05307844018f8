/*
 * Swaps the materials of every MeshRenderer under this object for rim-lit copies using the shader
 * found in Awake, keeping each original texture. resume puts the saved originals back.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(BoxCollider))]
public class NPCSimpleController : MonoBehaviour
{

    public Shader shader;

    public Color color;

    Dictionary<Renderer, Material[]> r2m = new Dictionary<Renderer, Material[]>();

    public float power = 10;
    public float brightness = 15f;

    // Use this for initialization
    void Awake()
    {
        shader = Shader.Find("KKRace/Ghost Shader");
        // Channels are set above 1 (e.g. g is 167), and chance passes them unchanged to _RimColor.
        color.g = 167;
        color.b = 89;
        color.r = 42;
        color.a = 0;
    }

    public void setColor()
    {
        color.b += 10;
        Debug.Log(color.b);
    }


    public void chance()
    {

        // r2m maps each renderer to the materials it had before the swap, for resume to use.
        r2m.Clear();
        MeshRenderer[] meshRs = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshRs.Length; i++)
        {
            Material[] originM = meshRs[i].materials;
            Material[] newM = new Material[originM.Length];

            for (int j = 0; j < newM.Length; j++)
            {
                newM[j] = new Material(shader);
                newM[j].mainTexture = originM[j].mainTexture;

                newM[j].SetVector("_RimColor", new Vector4(color.r, color.g, color.b, color.a));
                newM[j].SetFloat("_RimPower", power);
                newM[j].SetFloat("_Brightness", brightness);
            }            
            meshRs[i].materials = newM;


            r2m.Add(meshRs[i], originM);
        }

    }

    public void resume()
    {
        MeshRenderer[] meshRs = GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer m in meshRs)
        {
            // Looks up each current renderer in r2m, so chance must already have run over the same
            // renderers.
            m.materials = r2m[m];
        }
    }
}
