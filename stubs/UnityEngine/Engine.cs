// Stand-in for Unity's player loop and event system: the scene's root objects, the frames
// (Start, Update, Invoke, coroutines) and the pointer events, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> roots = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Coroutine> invokes = new List<Coroutine>();
        internal static int frameCount;
        static GameObject dragged;

        public static IEnumerable<GameObject> All()
        {
            return roots.ToList().SelectMany(Tree).Where(go => go.activeInHierarchy);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
            {
                foreach (GameObject found in Tree(child.gameObject))
                {
                    yield return found;
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return All().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.isActiveAndEnabled).ToList();
        }

        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started && b.isActiveAndEnabled))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started && b.isActiveAndEnabled))
            {
                behaviour.Send("Update");
            }
            foreach (Coroutine invoke in invokes.Where(i => i.wake <= Time.time + deltaTime / 2).ToList())
            {
                invokes.Remove(invoke);
                invoke.owner.Send(invoke.name);
            }
            foreach (Coroutine coroutine in coroutines.Where(c => c.frame < frameCount && c.wake <= Time.time + deltaTime / 2).ToList())
            {
                if (coroutines.Contains(coroutine))
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
            Input.lastKeys = new HashSet<KeyCode>(Input.keys);
        }

        public static void Clear()
        {
            roots.Clear();
            coroutines.Clear();
            invokes.Clear();
            dragged = null;
        }

        static bool Reached(GameObject target)
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.blocksRaycasts)
                {
                    return false;
                }
            }
            return target.activeInHierarchy;
        }

        static void Send<T>(GameObject target, Action<T> handle)
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                List<T> handlers = t.gameObject.components.OfType<T>().ToList();
                if (handlers.Count > 0)
                {
                    handlers.ForEach(handle);
                    return;
                }
            }
        }

        /// <summary>
        /// The position is not hit-tested and no OnPointerDown is sent, unlike Unity's event
        /// system, which raycasts at the point and sends pointer down before up and click.
        /// </summary>
        public static void Click(GameObject target, Vector2 position)
        {
            Input.mousePosition = position;
            if (!Reached(target))
            {
                return;
            }
            PointerEventData data = new PointerEventData { position = position };
            Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
            Send<IPointerClickHandler>(target, h => h.OnPointerClick(data));
        }

        public static void Drag(GameObject target, params Vector2[] fingers)
        {
            Input.touches = fingers.Select(f => new Touch { position = f, phase = TouchPhase.Moved }).ToArray();
            Input.mousePosition = fingers[0];
            if (!Reached(target))
            {
                return;
            }
            PointerEventData data = new PointerEventData { position = fingers[0] };
            if (dragged != target)
            {
                dragged = target;
                Send<IBeginDragHandler>(target, h => h.OnBeginDrag(data));
            }
            Send<IDragHandler>(target, h => h.OnDrag(data));
        }

        public static void Up(GameObject target)
        {
            Input.touches = new Touch[0];
            PointerEventData data = new PointerEventData { position = Input.mousePosition };
            if (dragged == target)
            {
                Send<IEndDragHandler>(target, h => h.OnEndDrag(data));
            }
            dragged = null;
            Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal float wake;
        internal int frame;

        internal void Step()
        {
            frame = Engine.frameCount;
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            // Only a yielded WaitForSeconds delays the next step; any other value, including
            // another Coroutine or a request operation, resumes on the next frame here, unlike
            // Unity, which waits for that coroutine or request to finish.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            wake = Time.time + (wait == null ? 0 : wait.seconds);
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// These are writable fields here, moved only by Engine.Frame; in Unity they are read-only
        /// properties.
        /// </summary>
        public static float time;
        public static float deltaTime;
    }
}
