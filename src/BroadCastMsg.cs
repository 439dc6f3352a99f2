/*
 * Keeps one static table for each pair of generic arguments, mapping an event key to a combined
 * Callback<T> delegate. AddEvent and RemoveEvent add or strip handlers in that chain, and
 * BroadCast calls every handler stored for the key with one argument.
 */
using System;
using System.Collections.Generic;
///<summary>
///功能描述:事件广播
///</summary>
public static class BroadCastMsg<U, T>
{
    private static Dictionary<U, Delegate> eventTable = new Dictionary<U, Delegate>();

    public static void AddEvent( U eventType, Callback<T> handler )
    {
        if( !eventTable.ContainsKey( eventType ) )
        {
            eventTable.Add( eventType, null );
        }
        // Storing null first lets the + operator start a chain, since combining null with a
        // handler gives just that handler.
        eventTable[ eventType ] = ( eventTable[ eventType ] as Callback<T> ) + handler;
    }

    public static void RemoveEvent( U eventType, Callback<T> handler )
    {
        if( !eventTable.ContainsKey( eventType ) )
        {
            return;
        }
        // Removing the last handler leaves the key mapped to null, which BroadCast then skips.
        eventTable[ eventType ] = ( eventTable[ eventType ] as Callback<T> ) - handler;
    }

    public static void BroadCast( U eventType, T arg1 )
    {
        Delegate _delegate;
        if( eventTable.TryGetValue( eventType, out _delegate ) )
        {
            Callback<T> callback = _delegate as Callback<T>;
            if( callback != null )
            {
                callback( arg1 );
            }
        }
    }

    public delegate void Callback<T2>( T2 t );
}
