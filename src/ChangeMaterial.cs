/*
 * Shows one of two materials depending on a camera. Every frame the renderer gets mat1 while the
 * Camera on the object named view_camera, looked up once in Start, is enabled, and mat2 otherwise;
 * that object must exist or Update throws.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ChangeMaterial : MonoBehaviour
{
  
    public Material mat1;

    public Material mat2;

    private GameObject view_camera;
    void Start () 
    {

        view_camera = GameObject.Find("view_camera");

        Renderer renderer = GetComponent<Renderer>();
    }
 
    void Update () 
    {
        if (view_camera.GetComponent<Camera>().enabled == true)
        {
            MeshRenderer Mes = GetComponent<MeshRenderer>();
            Mes.sharedMaterial = mat1;
        }
        else 
        {
            MeshRenderer Mes = GetComponent<MeshRenderer>();
            Mes.sharedMaterial = mat2;
        }
        
    }
}
