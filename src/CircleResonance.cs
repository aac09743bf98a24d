/*
 * Pulses a sprite. Over LOOP_TIME it grows from its starting scale toward maxScale while fading
 * from alpha 0.6, then holds still for BREAK_TIME, snaps back to its start state and repeats.
 */
using UnityEngine;

public class CircleResonance : MonoBehaviour
{
    private float maxScale = 1.5f;

    private float LOOP_TIME = 0.9f;
    private float BREAK_TIME = 1.2f;

    private Vector3 orgScale;
    private SpriteRenderer spriteRenderer;
    private Color orgColor;
    private float perScale, minAlpha, perAlpha, resonanceTime, currentBreakTime;

    void Start()
    {
        orgScale = transform.localScale;
        // Growth per second. With a starting scale of 1, this is (1.5 - 1) / 0.9 ≈ 0.56 per
        // second, added equally to x and y.
        perScale = (maxScale - orgScale.x) / LOOP_TIME;

        spriteRenderer = GetComponent<SpriteRenderer>();
        orgColor = spriteRenderer.color;
        orgColor.a = 0.6f;
        spriteRenderer.color = orgColor;
        // minAlpha keeps its default of 0 here, so the fade is (0 - 0.6) / 0.9 ≈ -0.67 alpha per
        // second.
        perAlpha = (minAlpha - orgColor.a) / LOOP_TIME;
    }

    void Update()
    {
        resonanceTime += Time.deltaTime;

        if (resonanceTime > LOOP_TIME)
        {
            if (currentBreakTime < BREAK_TIME)
            {
                currentBreakTime += Time.deltaTime;
                return;
            }
            currentBreakTime = 0f;
            resonanceTime = 0f;

            // After the reset, the same frame still adds one step of growth and fade below.
            transform.localScale = orgScale;
            spriteRenderer.color = orgColor;
        }

        var scale = perScale * Time.deltaTime;
        transform.localScale += new Vector3(scale, scale, 0);

        var color = spriteRenderer.color;
        color.a += perAlpha * Time.deltaTime;
        spriteRenderer.color = color;
    }
}
