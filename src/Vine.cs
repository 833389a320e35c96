using UnityEngine;

public class Vine : MonoBehaviour
{
    [SerializeField] Collider2D col;
    
    /// <summary>
    /// The collider starts off, so the vine cannot hit until EnableCollider runs.
    /// </summary>
    private void Awake()
    {
        if (col)
            col.enabled = false;
    }

    public void EnableCollider()
    {
        if (col)
            col.enabled = true;
    }

    public void DisableCollider()
    {
        if (col)
            col.enabled = false;
    }

    /// <summary>
    /// The leaf scale is 1.0 when the parent's y scale is at least 2, otherwise 0.5: a parent y
    /// scale of 1.5 gives 0.5. The vine needs a parent and a live StageForestInfo.
    /// </summary>
    public void ParticlePlay()
    {
        float scale = 1.0f;
        if (transform.parent.localScale.y >= 2.0f)
            scale = 1.0f;
        else
            scale = 0.5f;

        StageForestInfo.Instance.VineParticle(transform.position, transform.up, scale);
    }

    /// <summary>
    /// Turning the collider off limits each enable to at most one hit.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        UIGameManager.Instance.HitCharacter();
        UIGameManager.Instance.HitBloodScreen();
        GameManager.Instance.ShakeRotateCamera(2.5f, 0.4f);

        if (this.col)
            this.col.enabled = false;
    }
}
