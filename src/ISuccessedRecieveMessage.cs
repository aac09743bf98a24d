/*
 * Event-system handler contract with a single parameterless success notification.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public interface ISuccessedRecieveMessage : IEventSystemHandler
{
    void OnSuccessedRecieve();
}
