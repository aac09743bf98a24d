/*
 * Static circle variant. After base setup it moves the CircleSprite child to the root's position
 * and resets the root to the origin. It then copies the root sprite's colour onto the child and
 * hides the root sprite.
 */
using UnityEngine;

public class SimpleCircleMovement : CircleMovement
{
    Transform circleSprite;

    protected override void Start()
    {
        base.Start();

        circleSprite = transform.Find("CircleSprite");

        SetupPos();

        SetupSprite();
    }

    /// <summary>
    /// Overrides the base Update with no per-frame work.
    /// </summary>
    protected override void Update()
    {

    }

    void SetupPos()
    {
        Vector3 pos = transform.position;

        // The root is moved first; the child then gets the saved world position through its own
        // assignment.
        transform.position = Vector3.zero;
        circleSprite.position = pos;
    }

    void SetupSprite()
    {
        SpriteRenderer originalSpriteRenderer = GetComponent<SpriteRenderer>();

        Color originalColor = originalSpriteRenderer.color;

        SpriteRenderer circleSpriteSpriteRenderer = circleSprite.GetComponent<SpriteRenderer>();
        circleSpriteSpriteRenderer.color = originalColor;

        originalSpriteRenderer.enabled = false;
    }
}
