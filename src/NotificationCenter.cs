using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Name-keyed messages between components: posting a name calls the method of that name on every
/// observer registered for it, with the Notification or with nothing when the method takes none.
/// </summary>
public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;

        public Notification(Component sender, string name)
        {
            this.sender = sender;
            this.name = name;
        }
    }

    static NotificationCenter defaultCenter;

    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
            {
                defaultCenter = new NotificationCenter();
            }
            return defaultCenter;
        }
    }

    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        if (!observers[name].Contains(observer))
        {
            observers[name].Add(observer);
        }
    }

    public void RemoveObserver(Component observer, string name)
    {
        if (observers.ContainsKey(name))
        {
            observers[name].Remove(observer);
        }
    }

    public void PostNotification(Component sender, string name)
    {
        if (!observers.ContainsKey(name))
        {
            return;
        }
        // Destroyed observers are dropped; the copy lets a called method add or remove observers.
        observers[name].RemoveAll(o => o == null);
        Notification note = new Notification(sender, name);
        foreach (Component observer in observers[name].ToArray())
        {
            if (observer != null)
            {
                Call(observer, note);
            }
        }
    }

    // Finds the named method on the observer's class or a base class, private ones included.
    static void Call(Component observer, Notification note)
    {
        for (System.Type type = observer.GetType(); type != null; type = type.BaseType)
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != note.name || parameters.Length > 1 || parameters.Length == 1 && parameters[0].ParameterType != typeof(Notification))
                {
                    continue;
                }
                method.Invoke(observer, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : new object[] { note }, null);
                return;
            }
        }
    }
}
