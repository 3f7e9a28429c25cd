// Stand-in for the Unity engine (UnityEngine.Events, UnityEngine.EventSystems): events whose listeners
// on scene objects follow Instantiate to the copies, and the pointer event interfaces.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        // A listener that is a method of a scene object is kept as (target, method) so that a copy made
        // by Instantiate calls the copied target.
        internal List<(Object target, MethodInfo method, Delegate action)> listeners = new List<(Object, MethodInfo, Delegate)>();

        protected void AddCall(Delegate call)
        {
            if (call.Target is Object target && !call.Method.IsStatic) listeners.Add((target, call.Method, null));
            else listeners.Add((null, null, call));
        }
        public void RemoveAllListeners() => listeners.Clear();
        protected void InvokeCalls(params object[] args)
        {
            foreach (var (target, method, action) in listeners.ToList())
            {
                try
                {
                    if (action != null) action.DynamicInvoke(args);
                    else if (target) method.Invoke(target, args);
                }
                catch (TargetInvocationException e) { throw e.InnerException; }
            }
        }
        internal UnityEventBase CloneFor(Dictionary<object, object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            // The copy keeps every listener and swaps scene-object targets for their copies. In
            // Unity, listeners added with AddListener are runtime-only and are not serialized, so
            // an instantiated copy starts without them.
            copy.listeners = listeners.Select(l => (l.target != null && map.TryGetValue(l.target, out var t) ? (Object)t : l.target, l.method, l.action)).ToList();
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddCall(call);
        public void Invoke() => InvokeCalls();
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void Invoke(T0 arg0) => InvokeCalls(arg0);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta { get; set; }
        public bool dragging { get; set; }
    }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
