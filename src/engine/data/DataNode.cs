/*
 * Stores a tree of nodes, each holding boxed values by string key and child nodes keyed by each
 * child's own key. Typed put methods box a value and the matching get methods unbox it, so a value
 * must be read back as the exact type it was written, except that getInteger also accepts a stored
 * long. Every method is Synchronized, so calls on one node lock that node and run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BikeraceWP.engine.data
{
    public class DataNode
    {
        public volatile String key;
        public volatile Dictionary<string, object> attributes = new Dictionary<string, object>();

        public volatile Dictionary<string, DataNode> children = new Dictionary<string, DataNode>();

        public DataNode(String key)
        {
            this.key = key;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public String getKey()
        {
            return key;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addChild(DataNode child)
        {
            // A child whose key is already present replaces the earlier child under that key.
            children[child.key] = child;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public DataNode getChild(string key)
        {
            // An unknown key gives null, which callers check for.
            DataNode child;
            return children.TryGetValue(key, out child) ? child : null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void putBoolean(string key, bool value)
        {
            attributes[key] = value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool getBoolean(string key)
        {
            // A missing key throws KeyNotFoundException from the indexer; a value stored as
            // another type, such as an int, throws InvalidCastException on unboxing.
            return (bool)attributes[key];
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void putInteger(string key, int value)
        {
            attributes[key] = value;
        }


        [MethodImpl(MethodImplOptions.Synchronized)]
        public int getInteger(string key)
        {
            try
            {
                return (int)attributes[key];
            }
            catch (System.InvalidCastException)
            {
                // Unboxing needs the exact type, so a boxed long fails the int cast and is unboxed
                // as long here, then truncated to int.
                return (int)(long)attributes[key];
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void putFloat(string key, float value)
        {
            attributes[key] = value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public float getFloat(string key)
        {
            return (float)attributes[key];
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void putLong(string key, long value)
        {
            attributes[key] = value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public long getLong(string key)
        {
            return (long)attributes[key];
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void putObject(string key, object value)
        {
            attributes[key] = value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public object getObject(string key)
        {
            return attributes[key];
        }
    }
}
