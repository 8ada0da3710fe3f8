// Stand-in for the UnityScript runtime's Array (UnityScript.Lang), which can't be had here: a list of
// objects with the members that Level1plus calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public Array() {}

		public Array(IEnumerable values)
		{
			foreach (object value in values) items.Add(value);
		}

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } }
	}
}
