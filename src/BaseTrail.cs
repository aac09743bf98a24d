/*
 * Draws a colored line trail with a LineRenderer that sits on a child object created in Awake,
 * using the trail colors that arrive through OnColorRecieve. That message must arrive before
 * Start, because SetupRenderer reads meta. Subclasses name the child object, set the starting
 * alpha and feed points through Draw. Success and failure messages flip the alpha between 0 and 1.
 * On failure, a trail whose instance ID is recorded as unsuccessful also blinks its warning
 * colors.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class BaseTrail : MonoBehaviour, ICircleMetaRecieveMessage, ISuccessedRecieveMessage, IFailedRecieveMessage, IHasBegunRecieveMessage
{
    /// <summary>
    /// Half period of the warning blink: 7 cycles of warning color then normal color take 7 × 0.4 =
    /// 2.8 seconds.
    /// </summary>
    private static readonly float alertSpan = 0.2f;
    protected float alpha = 1.0f;

    private LineRenderer lineRenderer;
    private BaseTrailBezierMeta meta;
    /// <summary>
    /// Number of vertices drawn so far; Draw uses it as the index of the next vertex.
    /// </summary>
    private int i;

    private Vector3 lastPos;
    private Color startColor, endColor;

    protected abstract string gameObjectName { get; }
    protected abstract void SetAlpha();

    void Awake()
    {
        SetAlpha();
        var go = new GameObject();
        go.name = gameObjectName;
        go.transform.SetParent(gameObject.transform);
        lineRenderer = go.AddComponent<LineRenderer>();
    }

    void Start()
    {
        SetupRenderer();
    }

    public void OnColorRecieve(GameObject curveObj, MetaHolder h)
    {
        meta = h.TrailBezierMeta;
    }

    private void SetupRenderer()
    {
        lineRenderer.sortingOrder = 2;
        SetColors();
        SetWidth();
        SetMaterial();
    }

    private void SetColors()
    {
        _SetColor(meta.StartColor, meta.EndColor);
    }

    private void SetWarningColor()
    {
        _SetColor(meta.StartWarningColor, meta.EndWarningColor);
    }

    /// <summary>
    /// Both ends take the current alpha, so a hidden trail (alpha 0) stays invisible even while it
    /// blinks its warning colors.
    /// </summary>
    private void _SetColor(Color startColor, Color endColor)
    {
        this.startColor = startColor;
        this.startColor.a = alpha;

        this.endColor = endColor;
        this.endColor.a = alpha;

        lineRenderer.SetColors(this.startColor, this.endColor);
    }

    private void SetWidth()
    {
        var width = 0.1f; // 太さ

        lineRenderer.SetWidth(width, width);
    }

    private void SetMaterial()
    {
        var material = Resources.GetBuiltinResource<Material>("Sprites-Default.mat");
        lineRenderer.material = material;
    }

    protected void Draw(Vector3 pos)
    {
        // Repeated positions are skipped. Because lastPos starts at Vector3.zero, a first point
        // exactly at the origin is skipped too.
        if (pos == lastPos) return;

        // The vertex count grows by one before the write, so index i is always in range.
        lineRenderer.SetVertexCount(i + 1);
        lineRenderer.SetPosition(i, pos);

        UpdateLastPos(pos);

        i++;
    }

    protected void UpdateLastPos(Vector3 fingerPos)
    {
        lastPos = fingerPos;
    }

    public virtual void OnHasBegunRecieve()
    {
        
    }

    public virtual void OnSuccessedRecieve()
    {
        ShowOrHide();
    }

    public virtual void OnFailedRecieve(Dictionary<int, bool> successes)
    {
        ShowOrHide();

        AlertIfNecessary(successes);
    }

    private void AlertIfNecessary(Dictionary<int, bool> successes)
    {
        var instanceId = transform.GetInstanceID();
        // Trails with no entry, or with an entry of true, are left alone; only an explicit false
        // starts the blink.
        if (!successes.ContainsKey(instanceId)) return;
        if (successes[instanceId]) return;
        StartCoroutine(Alert());
    }

    void ShowOrHide()
    {
        alpha = alpha == 0 ? 1 : 0;
        SetColors();
    }

    IEnumerator Alert()
    {
        for (int i = 0; i < 7; i++)
        {
            SetWarningColor();
            yield return new WaitForSeconds(alertSpan);
            SetColors();
            yield return new WaitForSeconds(alertSpan);
        }
    }
}
