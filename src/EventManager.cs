using System.Collections.Generic;
using UnityEngine;

public enum EVENT_TYPE
{
    UPDATE_SCORE
}

public interface IListener
{
    void OnEvent(EVENT_TYPE Event_Type, Component Sender, object Param = null);
}

/// <summary>
/// Singleton kept across scenes that passes events on to the listeners of each event type.
/// </summary>
public class EventManager : MonoBehaviour
{
    private static EventManager instance = null;
    public static EventManager Instance { get => instance; set => instance = value; }

    private Dictionary<EVENT_TYPE, List<IListener>> Listeners = new Dictionary<EVENT_TYPE, List<IListener>>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public void AddListener(EVENT_TYPE Event_Type, IListener Listener)
    {
        if (!Listeners.ContainsKey(Event_Type))
        {
            Listeners.Add(Event_Type, new List<IListener>());
        }
        Listeners[Event_Type].Add(Listener);
    }

    public void PostNotification(EVENT_TYPE Event_Type, Component Sender, object Param = null)
    {
        if (!Listeners.ContainsKey(Event_Type))
        {
            return;
        }
        // Listeners of an earlier scene are destroyed objects: they are dropped, not called.
        Listeners[Event_Type].RemoveAll(l => l.Equals(null));
        foreach (IListener listener in Listeners[Event_Type].ToArray())
        {
            listener.OnEvent(Event_Type, Sender, Param);
        }
    }
}
