/*
 * Base class for the model collections, giving RemoveChildNodesNotFound a membership test that
 * uses each item's Equals.
 */
using System;
using System.Collections;

namespace FITRunLite
{
	public abstract class ListCollection : CollectionBase
	{
		public virtual bool Contains(Object item)
		{
			return List.Contains(item);
		}
	}
}
