/*
 * Sets the render queue on the shared material, so every object using that material is affected.
 * With applyToChildren, only the direct children are changed and this object's own material is
 * left alone.
 */
using UnityEngine;

[System.Serializable]
public class RenderQueue : MonoBehaviour {
	
    public int queue = 3000;
    public bool applyToChildren;
	
    public virtual void Awake ()
    {
        SetRenderQueue ();
    }
    public virtual void SetRenderQueue ()
    {
        if ( !renderer || !renderer.sharedMaterial || applyToChildren  )
        {
            if ( applyToChildren  )
                foreach ( Transform t  in transform )
                    if ( t.renderer && t.renderer.sharedMaterial )
                        t.renderer.sharedMaterial.renderQueue = queue;
        }
        else
            renderer.sharedMaterial.renderQueue = queue;
    }
}
