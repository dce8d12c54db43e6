using UnityEngine;

/// <summary>
/// Component which changes the render queue order of an game object.
/// This should be used on background or floor elements
/// </summary>
public class EnvironmentRenderOrderComponent : MonoBehaviour
{
    /// <summary>
    /// RenderQueue Layers:
    /// 2000 = Geometry
    /// 1000 = Background
    /// 2450 = Alpha Test
    /// 3000 = Transparent
    /// 4000 = Overlay
    /// </summary>
    [SerializeField]
    [Header("2000 = Geometry")]
    [Header("1000 = Background")]
    [Header("2450 = Alpha Test")]
    [Header("3000 = Transparent")]
    [Header("4000 = Overlay")]
    private int RenderOrder = 1000;

    /// <summary>
    /// Entries without a Renderer are skipped; a null entry throws.
    /// </summary>
    [SerializeField]
    private GameObject[] renderGameObjects;

    private bool isInstance = true;

    /// <summary>
    /// Applied once in Start; a material swapped later keeps its own queue.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < renderGameObjects.Length; ++i)
        {
            SetRenderQueueOrder(renderGameObjects[i]);
        }
    }

    void SetRenderQueueOrder(GameObject go)
    {
        Renderer r = go.GetComponent<Renderer>();

        if (r == null)
        {
            return;
        }

        if (isInstance)
        {
            // Renderer.material gives this renderer its own material copy, so other objects
            // sharing the material keep their queue.
            r.material.renderQueue = RenderOrder;
        }
        else
        {
            r.sharedMaterial.renderQueue = RenderOrder;
        }
    }

}
