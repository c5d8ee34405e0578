// Stand-in for the UnityScript and Boo runtime helpers that the scripts call; not those runtimes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	// A growable list of objects.
	public class Array
	{
		readonly List<object> items = new List<object>();
		public Array() { }
		public Array(IEnumerable values) { foreach (object v in values) this.items.Add(v); }
		public int length { get { return this.items.Count; } }
		public object this[int index] { get { return this.items[index]; } }
		public void push(object value) { this.items.Add(value); }
		public void Push(object value) { this.items.Add(value); }
		public void RemoveAt(int index) { this.items.RemoveAt(index); }

		public System.Array ToBuiltin(Type type)
		{
			System.Array a = System.Array.CreateInstance(type, this.items.Count);
			for (int i = 0; i < this.items.Count; i++) a.SetValue(this.items[i], i);
			return a;
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
	}
}
