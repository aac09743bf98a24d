/*
 * Event-system handler contract for receiving a curve object together with its MetaHolder.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public interface ICircleMetaRecieveMessage : IEventSystemHandler
{
    void OnColorRecieve(GameObject curveObj, MetaHolder h);
}
