/*
 * Event-system handler contract for failure notices carrying a map from int keys to success flags.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public interface IFailedRecieveMessage : IEventSystemHandler
{
    void OnFailedRecieve(Dictionary<int, bool> successes);
}
