// Stand-in for UnityEngine.Events (UnityEvent with runtime and persistent listeners) and UnityEngine.EventSystems (pointer handlers, event data).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        // A listener wired in a view: a public method of a component, with a fixed argument or none.
        internal sealed class PersistentCall
        {
            public Object target;
            public MethodInfo method;
            public object[] args;
        }

        internal List<PersistentCall> persistent = new List<PersistentCall>();

        internal void AddPersistent(Object target, MethodInfo method, object[] args) =>
            persistent.Add(new PersistentCall { target = target, method = method, args = args });

        public abstract void RemoveAllListeners();

        // Persistent calls first, then runtime listeners, as Unity does.
        protected void InvokePersistent(object value, bool hasValue)
        {
            foreach (var c in persistent.ToArray())
            {
                if (c.target == null) continue;
                var ps = c.method.GetParameters().Length;
                var args = c.args ?? (ps == 1 && hasValue ? new[] { value } : ps == 0 ? null : new object[ps]);
                try { c.method.Invoke(c.target, args); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }

        internal UnityEventBase Clone(Dictionary<Object, Object> map)
        {
            var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            e.persistent = persistent.Select(c => new PersistentCall
            {
                target = (Object)Cloner.Remap(c.target, map), method = c.method, args = c.args
            }).ToList();
            return e;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public override void RemoveAllListeners() => calls.Clear();

        public void Invoke()
        {
            InvokePersistent(null, false);
            foreach (var c in calls.ToArray()) c();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public override void RemoveAllListeners() => calls.Clear();

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0, true);
            foreach (var c in calls.ToArray()) c(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    // Input is delivered by StandIn.InputDriver; this component only marks the scene's event system.
    public class EventSystem : UIBehaviour { }

    public abstract class AbstractEventData { }

    public class BaseEventData : AbstractEventData
    {
        /// <summary>
        /// The event system argument is dropped in this stub, whereas Unity's BaseEventData keeps
        /// it and reaches members such as selectedObject through it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public Vector2 screenPosition;
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public bool dragging { get; set; }
    }
}
