// Stand-in for the third-party 2D sprite plugin (SpriteBase, PackedSprite). The sprite sheets are
// not here: a sprite keeps the animation it plays, its colour and hidden state, and when an
// animation of a placeholder length ends it calls the complete delegate, as the weapon animators
// chain on it.
using UnityEngine;

public class SpriteBase : MonoBehaviour
{
    public delegate void AnimCompleteDelegate();

    private AnimCompleteDelegate animCompleteDelegate;
    private float animEndsAt;
    /// <summary>Seconds each animation lasts: the sheets' frames are not here.</summary>
    public float animLength = 0.25f;
    public int playingAnim = -1;
    public bool animating, reversed, hidden;
    public Color color = Color.white;

    /// <summary>As the plugin's sprites do, one comes with the MeshRenderer that draws it.</summary>
    public virtual void Awake()
    {
        if (GetComponent<Renderer>() == null) gameObject.AddComponent<MeshRenderer>();
    }

    public void PlayAnim(int index)
    {
        playingAnim = index;
        reversed = false;
        animating = true;
        animEndsAt = Time.time + animLength;
    }

    public void PlayAnimInReverse(int index)
    {
        PlayAnim(index);
        reversed = true;
    }

    public void RevertToStatic()
    {
        animating = false;
        playingAnim = -1;
    }

    public void Hide(bool tf) { hidden = tf; }
    public void SetColor(Color c) { color = c; }
    public void SetAnimCompleteDelegate(AnimCompleteDelegate del) { animCompleteDelegate = del; }

    public virtual void Update()
    {
        if (!animating || Time.time < animEndsAt) return;
        animating = false;
        if (animCompleteDelegate != null) animCompleteDelegate();
    }
}

public class PackedSprite : SpriteBase { }
