using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Message bus: observers register a component under a notification name, and posting that name
/// calls the method of the same name on each of them with a Notification argument
/// (SendMessage, receiver not required). Lives in the boot scene and survives scene loads.
/// </summary>
public class NotificationCenter : Singleton<NotificationCenter>
{
    public class Notification
    {
        public Component sender;
        public string name;
        public Hashtable data;

        public Notification(Component aSender, string aName)
        {
            sender = aSender;
            name = aName;
            data = null;
        }

        public Notification(Component aSender, string aName, Hashtable aData)
        {
            sender = aSender;
            name = aName;
            data = aData;
        }
    }

    private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    public void AddObserver(Component observer, string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            Debug.Log("Null name specified for notification in AddObserver.");
            return;
        }
        List<Component> observers;
        if (!notifications.TryGetValue(name, out observers))
        {
            observers = new List<Component>();
            notifications[name] = observers;
        }
        if (!observers.Contains(observer))
        {
            observers.Add(observer);
        }
    }

    public void RemoveObserver(Component observer, string name)
    {
        List<Component> observers;
        if (notifications.TryGetValue(name, out observers))
        {
            observers.Remove(observer);
            if (observers.Count == 0)
            {
                notifications.Remove(name);
            }
        }
    }

    public void PostNotification(Component aSender, string aName)
    {
        PostNotification(aSender, aName, null);
    }

    public void PostNotification(Component aSender, string aName, Hashtable aData)
    {
        PostNotification(new Notification(aSender, aName, aData));
    }

    public void PostNotification(Notification aNotification)
    {
        if (string.IsNullOrEmpty(aNotification.name))
        {
            Debug.Log("Null name sent to PostNotification.");
            return;
        }
        List<Component> observers;
        if (!notifications.TryGetValue(aNotification.name, out observers))
        {
            return;
        }
        // A copy, so an observer may remove itself while it is being notified. Observers that were
        // destroyed without removing themselves are dropped.
        List<Component> toRemove = new List<Component>();
        foreach (Component observer in observers.ToArray())
        {
            if (!observer)
            {
                toRemove.Add(observer);
            }
            else
            {
                observer.SendMessage(aNotification.name, aNotification, SendMessageOptions.DontRequireReceiver);
            }
        }
        foreach (Component observer in toRemove)
        {
            observers.Remove(observer);
        }
    }
}
