/*
 * Context-menu action that walks everything under this object's "Anchors" child depth-first and
 * writes one Debug.Log message listing each descendant's local position, euler rotation and scale.
 * PrintAnchors resets the shared builder and writes a header. PrintTransform recurses and appends
 * to the builder, and FormatVector3 joins the vector components with commas.
 */
using System.Text;
using UnityEngine;

public class AnchorTransformPrinter : MonoBehaviour
{
    private StringBuilder output;

    [ContextMenu ("Print Trasnforms")]
    public void PrintAnchors ()
    {
        // A fresh builder per run keeps repeated menu invocations from piling up earlier output.
        output = new StringBuilder();

        output.AppendLine( "ANCHORS FROM " + gameObject.name + "\n" );

        Transform anchors = transform.FindChild( "Anchors" );

        // Without an "Anchors" child the log holds only the header line.
        if ( anchors != null )
        {
            PrintTransform( anchors );
        }

        Debug.Log( output.ToString() );
    }

    private void PrintTransform ( Transform currentTransform )
    {
        Transform child = null;
        for ( int i = 0; i < currentTransform.childCount; i++ )
        {
            child = currentTransform.GetChild( i );

            output.AppendLine( "Anchor: " + child.name );
            output.AppendLine( "Position: " + FormatVector3( child.localPosition ) );
            output.AppendLine( "Rotation: " + FormatVector3( child.localRotation.eulerAngles ) );
            output.AppendLine( "Scale: " + FormatVector3( child.localScale ) + "\n");

            // Recursing after the child's own lines gives pre-order output: every parent appears
            // above its children.
            PrintTransform( child );
        }
    }

    private string FormatVector3 ( Vector3 vector )
    {
        return vector.x + ", " + vector.y + ", " + vector.z;
    }
}
