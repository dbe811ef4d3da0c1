/*
 * Gives each marker its own copy of its mesh and paints every vertex in one colour: green when on
 * and red when off, or white in both states for the WHITE type. Awake makes the copy and picks the
 * palette, and SetColor repaints it whenever it is called.
 */
using UnityEngine;

public class MarkerColor : MonoBehaviour
{


    [PreFabOverride]
    public MARKERCOLORTYPE markerColorType;

    public bool on = false;
    private Color onColor = new Color(0, 170f / 255f, 0, 1f);
    private Color offColor = new Color(200f / 255f, 0f / 255f, 0f / 255f, 1f);

    private Mesh markerMesh;

    public enum MARKERCOLORTYPE
    {
        GREENRED,
        WHITE

    }

    void Awake()
    {





        Mesh originalMesh = GetComponent<MeshFilter>().sharedMesh;

        // Cloning the shared mesh means that recolouring this marker does not change other objects
        // that use the same mesh asset.
        markerMesh = (Mesh)Instantiate(originalMesh);

        GetComponent<MeshFilter>().sharedMesh = markerMesh;
        markerMesh.name = "MarkerMesh";

        markerMesh.MarkDynamic();





        switch (markerColorType)
        {
            case MARKERCOLORTYPE.GREENRED:
                onColor = new Color(0, 170f / 255f, 0, 1f);
                offColor = new Color(200f / 255f, 0f / 255f, 0f / 255f, 1f);
                break;
            case MARKERCOLORTYPE.WHITE:
                onColor = Color.white;
                offColor = Color.white;
                break;
        }

        SetColor(on);

    }

    public void SetColor(bool pActive)
    {
        on = pActive;

        // There is one colour per UV entry, so an empty mesh gets an empty colour array.
        Color[] colors = new Color[markerMesh.uv.Length];
        for (int i = 0; i < colors.Length; i++)
        {
            colors[i] = on ? onColor : offColor;
        }

        markerMesh.colors = colors;

    }
}
