/*
 * Event-system handler contract with a single parameterless begin notification.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public interface IHasBegunRecieveMessage : IEventSystemHandler
{
    void OnHasBegunRecieve();
}
