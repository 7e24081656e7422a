/*
 * A static event bus keyed by EventType that stores all listeners of one event as a single
 * multicast delegate, either CallBack for events with no argument or CallBack<T> for events with
 * one. Adding first checks that the new delegate has the same type as any delegate already stored.
 * Removing checks that the key exists and holds a delegate of the same type, then drops the key
 * once its last listener is gone. BroadCast invokes the stored delegate only if it casts to the
 * requested type and throws otherwise; an event with no entry is ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void CallBack();
public delegate void CallBack<T>(T arg);
public class EventCenter
{
    /// <summary>
    /// Each key maps to the combined delegate for that event. A null value appears only briefly,
    /// between OnListenerAdding inserting the key and the combine that follows.
    /// </summary>
    private static Dictionary<EventType, Delegate> m_MeassageAction = new Dictionary<EventType, Delegate>();

    private static void OnListenerAdding(EventType eventType, Delegate callBack)
    {
        if(!m_MeassageAction.ContainsKey(eventType))
        {
            m_MeassageAction.Add(eventType, null);
        }
        Delegate d = m_MeassageAction[eventType];
        // An empty slot accepts any delegate type. Once it is filled, every later listener must
        // have exactly the same type, so CallBack<int> and CallBack<string> can never share one
        // event.
        if(d != null && d.GetType() != callBack.GetType())
        {
            throw new Exception(string.Format("尝试为事件{0}添加不同类型委托,当前委托类型为{1},要添加的委托类型为{2}",eventType,d.GetType(),callBack.GetType()));
        }
    }

    public static void AddListener(EventType eventType, CallBack callBack)
    {
        OnListenerAdding(eventType, callBack);
        // The stored value may be null here, and null plus callBack yields just callBack, so the
        // first listener simply fills the slot.
        m_MeassageAction[eventType] = (CallBack)m_MeassageAction[eventType] + callBack;
    }
    public static void AddListener<T>(EventType eventType,CallBack<T> callBack)
    {
        OnListenerAdding(eventType, callBack);
        m_MeassageAction[eventType] = (CallBack<T>)m_MeassageAction[eventType] + callBack;
    }

    public static void RemoveListener(EventType eventType, CallBack callBack)
    {
        OnListenerRemoving(eventType, callBack);
        m_MeassageAction[eventType] = (CallBack)m_MeassageAction[eventType] - callBack;
        // When the last listener is removed the slot becomes null, and the key is then deleted, so
        // a later BroadCast of this event finds nothing and does nothing.
        OnListenerRemoved(eventType);
    }
    public static void RemoveListener<T>(EventType eventType, CallBack<T> callBack)
    {
        OnListenerRemoving(eventType, callBack);
        m_MeassageAction[eventType] = (CallBack<T>)m_MeassageAction[eventType] - callBack;
        OnListenerRemoved(eventType);
    }

    public static void BroadCast(EventType eventType)
    {
        Delegate d;
        if (m_MeassageAction.TryGetValue(eventType, out d))
        {
            // as returns null on a type mismatch, so broadcasting with a different argument type
            // than the one registered reaches the exception below instead of invoking anything.
            CallBack callBack = d as CallBack;
            if (callBack != null)
            {
                callBack();
            }
            else
            {
                throw new Exception(string.Format("广播事件错误，事件{0}对应委托有不同类型", eventType));
            }
        }
    }

    public static void BroadCast<T>(EventType eventType, T arg)
    {
        Delegate d;
        if (m_MeassageAction.TryGetValue(eventType, out d))
        {
            CallBack<T> callBack = d as CallBack<T>;
            if (callBack != null)
            {
                callBack(arg);
            }
            else
            {
                throw new Exception(string.Format("广播事件错误，事件{0}对应委托有不同类型",eventType));
            }
        }
    }
    //在添加了委托后，移除是否正常,因为该委托类型可能已经被其他对象修改
    private static void OnListenerRemoving(EventType eventType,Delegate callBack)
    {
        if (m_MeassageAction.ContainsKey(eventType))
        {
            Delegate d = m_MeassageAction[eventType];
            if (d == null)
            {
                throw new Exception(string.Format("移除监听错误，事件{0}没有对应的委托", eventType));
            }
            else if(d.GetType() != callBack.GetType())
            {
                throw new Exception(string.Format("移除监听错误，尝试为事件{0}移除同类型的委托，当前事件类型为{1},要移除的类型为{2}",
                    eventType,d.GetType(),callBack.GetType()));
            }
        }
        else
        {
            throw new Exception(string.Format("移除监听错误，没有事件码{0}",eventType));
        }
    }
    //当委托为空时，移除该委托
    private static void OnListenerRemoved(EventType eventType)
    {
        if (m_MeassageAction[eventType] == null)
        {
            m_MeassageAction.Remove(eventType);
        }
    }
}
public enum EventType
{
    
}
