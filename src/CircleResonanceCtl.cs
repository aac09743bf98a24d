/*
 * Gives the circle a child pulse effect built from the CircleResonance prefab. The effect is
 * tinted with the circle's color when the color message arrives and destroyed once the game has
 * begun.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CircleResonanceCtl : MonoBehaviour, ICircleMetaRecieveMessage, IHasBegunRecieveMessage
{
    private GameObject circleResonancePrefab;
    private GameObject circleResonance;

    void Awake()
    {
        circleResonancePrefab = Resources.Load<GameObject>("Prefabs/CircleResonance");
        circleResonance = Instantiate(circleResonancePrefab);
        circleResonance.transform.SetParent(transform);
    }

    public void OnColorRecieve(GameObject curveObj, MetaHolder h)
    {
        // This runs before the child's Start, which then reads this color and lowers its alpha to
        // 0.6.
        circleResonance.GetComponent<SpriteRenderer>().color = h.CircleMeta.color;
    }

    public void OnHasBegunRecieve()
    {
        Destroy(circleResonance);
    }
}
